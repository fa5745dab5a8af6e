/*
 * Holds one integer constant, PASS_JUDGE_STARTID, set to 100.
 */
namespace DistortionMission
{
    public static class InheriteEvent
    {
        public const int PASS_JUDGE_STARTID = 100;
    }
}
