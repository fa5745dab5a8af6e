/*
 * Registers HALL1 as looping background music from Audio/HALL1, at volume 10.
 */
namespace DistortionMission
{
    [BaseAudio("HALL1", "Audio/HALL1", "BGM", true, 10f)]
    public class HALL1
    {
        
    }
}
