/*
 * Registers DECISION1 as a one-shot sound effect from Audio/DECISION1, at volume 10.
 */
namespace DistortionMission
{
    [BaseAudio("DECISION1", "Audio/DECISION1", "SFX", false, 10f)]
    public class DECISION1
    {
        
    }
}
