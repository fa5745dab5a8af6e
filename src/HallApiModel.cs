/*
 * An empty class with no members.
 */
namespace DistortionMission
{
    public class HallApiModel
    {
    }
}
