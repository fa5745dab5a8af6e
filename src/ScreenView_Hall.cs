/*
 * Runs the hall screen's lifecycle. BeginInit loads the hall windows, shows the main one, opens
 * the bulletin board only when the user's signState is "WLogin", marks the user as "InHall" and
 * starts the HALL1 sound. BeginExit unloads windows and stops that sound, and Update and
 * FixedUpdate do nothing.
 */
using BDFramework.Mgr;
using BDFramework.ScreenView;
using BDFramework.UFlux;

namespace DistortionMission
{
    [ScreenView((int) ScreenViewEnum.HallScreenView)]
    public class ScreenView_Hall : IScreenView
    {
        public int Name { get; set; }
        public bool IsLoad { get; private set; }

        public void BeginInit()
        {
            // IsLoad is set before any window is loaded, and this class never resets it.
            IsLoad = true;
            UIManager.Inst.LoadWindow(WindowEnum.HallMainWindow);
            UIManager.Inst.LoadWindow(WindowEnum.GuideWindow);
            UIManager.Inst.LoadWindow(WindowEnum.GameSettingWindow);
            UIManager.Inst.LoadWindow(WindowEnum.PersonInfoWindow);
            UIManager.Inst.LoadWindow(WindowEnum.HallObjectWindow);
            UIManager.Inst.LoadWindow(WindowEnum.HallSkillWindow);
            UIManager.Inst.LoadWindow(WindowEnum.HallStoreWindow);
            UIManager.Inst.LoadWindow(WindowEnum.MenuWindow);
            UIManager.Inst.LoadWindow(WindowEnum.PurifyWindow);
            UIManager.Inst.LoadWindow(WindowEnum.HallFriendWindow);
            
            UIManager.Inst.ShowWindow(WindowEnum.HallMainWindow);
            
            
            var userInfo = ValueManager.Inst.getValueDataField(ValueDataEnum.UserInfo);
            var signState = userInfo.getValue("signState").singleResult;
            // The board shows only for "WLogin"; signState becomes "InHall" right after, so
            // re-entering the hall does not show it again unless the state changes back.
            if (signState.CompareTo("WLogin") == 0)
            {
                BDebug.Log("ScreenView_Hall2   "+signState);
                UIManager.Inst.LoadWindow(WindowEnum.BulletinBoardWindow);
                UIManager.Inst.ShowWindow(WindowEnum.BulletinBoardWindow);
            }
            
            // Must follow the check above, which reads the value before it is overwritten.
            userInfo.setValue("signState","InHall");

            AudioManager.Inst.playAudio("HALL1");
            
            BDebug.Log("进入main");

        }
        
        public void BeginExit()
        {
            // Each window is unloaded by WindowEnum; BulletinBoardWindow is included even though
            // BeginInit loads it only for "WLogin".
            UIManager.Inst.UnLoadWindow(WindowEnum.HallMainWindow);
            UIManager.Inst.UnLoadWindow(WindowEnum.BulletinBoardWindow);
            UIManager.Inst.UnLoadWindow(WindowEnum.GuideWindow);
            UIManager.Inst.UnLoadWindow(WindowEnum.GameSettingWindow);
            UIManager.Inst.UnLoadWindow(WindowEnum.PersonInfoWindow);
            UIManager.Inst.UnLoadWindow(WindowEnum.HallStoreWindow);
            UIManager.Inst.UnLoadWindow(WindowEnum.MenuWindow);
            UIManager.Inst.UnLoadWindow(WindowEnum.PurifyWindow);
            UIManager.Inst.UnLoadWindow(WindowEnum.HallFriendWindow);
            
            AudioManager.Inst.stopAudio("HALL1");
        }
        
        public void Update(float delta)
        {
            
        }

        public void FixedUpdate(float delta)
        {
            
        }
    }
}
