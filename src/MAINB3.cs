/*
 * Declares the MAINB3 sound through its BaseAudio attribute alone.
 */
namespace DistortionMission
{
    [BaseAudio("MAINB3", "Audio/MAINB3", "SFX", false, 10f)]
    public class MAINB3
    {
        
    }
}
