/*
 * Ids of the description generators; 0 belongs to StoryStringDescGen.
 */
namespace DistortionMission
{
    public enum DescGenEnum
    {
        StoryString = 0,
    }
}
