/*
 * Names of the player-data fields; each name is also its save file's name.
 */
namespace DistortionMission
{
    public enum ValueDataEnum
    {
        UserInfo,
        GameInfo,
        StoryInfo,
    }
}
