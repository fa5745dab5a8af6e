using BDFramework.ScreenView;
using BDFramework.UFlux;

namespace DistortionMission
{
    /// <summary>
    /// The game's start, called once by the host.
    /// </summary>
    public static class GameStart
    {
        public static void Start()
        {
            //所有确认和提示都发给通用对话框
            UIManager.Inst.LoadWindow(WindowEnum.GeneralDialogWindow);
            ScreenViewManager.Inst.MainLayer.BeginNavTo(ScreenViewEnum.HallScreenView);
        }
    }
}
