/*
 * Names the stories. Only SpringHospital is listed, at position 0.
 */
using System.Collections.Generic;

namespace DistortionMission
{
    public static class StoryInfoConst
    {
        /// <summary>
        /// 故事名与其在isStoryPassed、storyScore中的下标
        /// </summary>
        public static readonly List<string> StoryIndexNameMapping = new List<string> { "SpringHospital" };
    }
}
