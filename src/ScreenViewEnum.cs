/*
 * Screen views; GameStart navigates to HallScreenView.
 */
namespace DistortionMission
{
    public enum ScreenViewEnum
    {
        Login,
        HallScreenView,
    }
}
