/*
 * Event effect 11 records a score item for a story only once. If the item ID is not yet in game
 * info's scoreItemId list, it loads the item's JSON, adds its score to that story's entry in
 * storyScore and queues its description. Items of type "moster" also count a kill and may promote
 * the player's role by one level. Both lists are written back and committed together.
 */
using BDFramework.Mgr;
using BDFramework.UFlux;
using LitJson;
using System.Collections.Generic;
using UnityEngine;

namespace DistortionMission
{
    [EventEffectAttribute(11, "")]
    public class RegScore : IEventEffect
    {
        /// <summary>
        /// 注册分数
        /// </summary>
        /// <param name="inputArgs">说明   0表示  分数id 1表示  故事id</param>
        public void excuteEffect(List<string> outputArgs, List<string> inputArgs)
        {
            string scoreItemId = inputArgs[0];
            int storyId = int.Parse(inputArgs[1]);
            IValueData gameInfo = ValueManager.Inst.getValueDataField(ValueDataEnum.GameInfo);
            List<string> existScoreItemId = gameInfo.getValue("scoreItemId").multipleResult;
            // IDs that are already recorded are ignored, so repeating the event never scores
            // twice.
            if (!existScoreItemId.Contains(scoreItemId))
            {
                JsonData scoreOneItemJson = JsonRelatedManager.Inst.getScoreJsonFileItem(storyId, scoreItemId);
                if (scoreOneItemJson["type"].ToString().CompareTo("moster")==0)
                {
                    //破坏的异象数量增加
                    gameInfo.setValue("totalCleMonsNum", (int.Parse(gameInfo.getValue("totalCleMonsNum").singleResult) + 1).ToString());
                    int curRole = int.Parse(gameInfo.getValue("role").singleResult);
                    int roleLevelCount = JsonRelatedManager.Inst.basicConfig["role"].Count;
                    // Promotion needs a next level: with four role entries, role 3 is the last and
                    // stays. At most one level is gained per call, and only if that level's
                    // roleInclude condition holds.
                    if (curRole < roleLevelCount -1)
                    {
                        if (StringToLogic.getConResult(JsonRelatedManager.Inst.basicConfig["role"][curRole + 1]["roleInclude"].ToString()))
                        {
                            UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage(
                            JsonRelatedManager.Inst.getAStringByBasicConfig("000105") +
                            JsonRelatedManager.Inst.getAStringByBasicConfig(JsonRelatedManager.Inst.basicConfig["role"][curRole + 1]["showName"].ToString()) +
                            JsonRelatedManager.Inst.getAStringByBasicConfig(JsonRelatedManager.Inst.basicConfig["role"][curRole + 1]["showDesc"].ToString()),
                            0, null
                            ));
                            gameInfo.setValue("role", (curRole + 1).ToString());
                        }
                    }
                    
                    
                }
                // The description is queued only while the shared list exists.
                if (EventManager.Inst.willShowDynDesc != null)
                {
                    EventManager.Inst.willShowDynDesc.Add(JsonRelatedManager.Inst.getAStringByScore(scoreOneItemJson["showDesc"].ToString(), storyId));
                }

                //获得增加的分数值
                int addScore = int.Parse(scoreOneItemJson["score"].ToString());
                List<string> storyScoreList = gameInfo.getValue("storyScore").multipleResult;
                // storyId indexes storyScore; for example, storyScore [10, 0] with storyId 1 and a
                // score of 5 gives [10, 5].
                int curStoryScore = int.Parse(storyScoreList[storyId]);
                curStoryScore += addScore;
                storyScoreList[storyId] = curStoryScore.ToString();
                BDebug.Log("RegScore   " + scoreItemId +"   " + storyScoreList);
                //添加到数据里面 然后提交
                existScoreItemId.Add(scoreItemId);
                gameInfo.setValue("scoreItemId", existScoreItemId);
                gameInfo.setValue("storyScore", storyScoreList);
                gameInfo.commitChange();
            }
        }
    }
}
