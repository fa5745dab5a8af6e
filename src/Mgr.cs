/*
 * Static shortcuts to the singleton managers. Each property returns that manager's Inst again on
 * every access, so Mgr.Audio and AudioManager.Inst are the same object.
 */
using BDFramework.ScreenView;
using BDFramework.UFlux;

namespace DistortionMission
{
    /// <summary>
    /// Shortcuts to the managers' instances.
    /// </summary>
    public static class Mgr
    {
        public static UIManager UI
        {
            get { return UIManager.Inst; }
        }

        public static ScreenViewManager ScreenView
        {
            get { return ScreenViewManager.Inst; }
        }

        public static ValueManager ValueData
        {
            get { return ValueManager.Inst; }
        }

        public static JsonRelatedManager JsonRelated
        {
            get { return JsonRelatedManager.Inst; }
        }

        public static AudioManager Audio
        {
            get { return AudioManager.Inst; }
        }
    }
}
