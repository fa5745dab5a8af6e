/*
 * Marks a story as passed. The game name in inputArgs[0] is looked up in StoryIndexNameMapping,
 * and the matching entry of the GameInfo isStoryPassed list is switched from "false" to "true" and
 * committed.
 */
using System;
using System.Collections.Generic;
using BDFramework.Mgr;

namespace DistortionMission
{
    [EventEffectAttribute(InheriteEvent.PASS_JUDGE_STARTID, "设置0表示问到图片，请给runtime的路径")]      
    public class PassJudgeStory : IEventEffect
    {
        public void excuteEffect( List<string> outputArgs,List<string> inputArgs)
        {
            string gameName = inputArgs[0];
            int storyIndex = StoryInfoConst.StoryIndexNameMapping.IndexOf(gameName);
            IValueData gameInfo = Mgr.ValueData.getValueDataField(ValueDataEnum.GameInfo);
            List<string> isStoryPassedList = gameInfo.getValue("isStoryPassed").multipleResult;
            // Only a "false" entry is rewritten, so a story that has already passed causes no
            // write or commit.
            if (isStoryPassedList[storyIndex].CompareTo("false") == 0) {
                isStoryPassedList[storyIndex] = "true";
                gameInfo.setValue("isStoryPassed", isStoryPassedList);
                gameInfo.commitChange();
            }
        }
    }


}
