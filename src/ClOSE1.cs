/*
 * Registers ClOSE1 as a one-shot sound effect from Audio/ClOSE1, at volume 10.
 */
namespace DistortionMission
{
    [BaseAudio("ClOSE1", "Audio/ClOSE1", "SFX", false, 10f)]
    public class ClOSE1
    {
        
    }
}
