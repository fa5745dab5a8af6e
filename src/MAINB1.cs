/*
 * Declares the MAINB1 sound through its BaseAudio attribute alone.
 */
namespace DistortionMission
{
    [BaseAudio("MAINB1", "Audio/MAINB1", "SFX", false, 10f)]
    public class MAINB1
    {
        
    }
}
