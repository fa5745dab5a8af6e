/*
 * Kinds of queued description. StoryStringDescGen uses Phenomenon by default.
 */
namespace DistortionMission
{
    public enum DescType
    {
        Phenomenon = 0,
        Emphasis = 1,
    }
}
