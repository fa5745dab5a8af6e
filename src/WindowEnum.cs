/*
 * Window ids start at 100. HallFriendWindow is 109 and HallObjectWindow is pinned to 110, so
 * GeneralDialogWindow is 111 and RegionAuthWindow is 112.
 */
namespace DistortionMission
{
    public enum WindowEnum
    {
        HallMainWindow = 100,
        GuideWindow,
        GameSettingWindow,
        PersonInfoWindow,
        BulletinBoardWindow,
        HallSkillWindow,
        HallStoreWindow,
        MenuWindow,
        PurifyWindow,
        HallFriendWindow,
        HallObjectWindow = 110,
        GeneralDialogWindow,
        RegionAuthWindow,
    }
}
