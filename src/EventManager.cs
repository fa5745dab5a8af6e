/*
 * Drives the story. toNextEvent follows a decision in the decision config to its next event. It
 * runs that event's effect strings through StringToOperation, hands the event's descriptions to
 * DescGenManager, and replaces the decisions offered next. Effect objects are created the first
 * time their id is requested, from the class registered under that id, and then cached. As a
 * result, every caller shares one instance per id. Init must run first, since it creates every
 * collection here.
 */
using System;
using System.Collections.Generic;
using BDFramework.Mgr;
using LitJson;

namespace DistortionMission
{
    /// <summary>
    /// Runs the story from decision to event, and finds the event effects by their id.
    /// </summary>
    public class EventManager : ManagerBase<EventManager, EventEffectAttribute>
    {
        /// <summary>
        /// Effect instances by id, filled lazily by getEventEffect. The same instance is returned
        /// on every later call for that id.
        /// </summary>
        private Dictionary<int, IEventEffect> eventEffectMap;

        // 下一步可选的决策
        public List<string> willShowDesciName;
        /// <summary>
        /// Kept parallel to willShowDesciName: entry i in each list holds the same decision's id
        /// and translated name. toNextEvent rebuilds both lists together.
        /// </summary>
        public List<string> willShowDesciId;

        // 使用道具、技能等产生的动态描述
        public List<string> willShowDynDesc;

        // 第1到3回合攻击前、后的条件，效果和动态描述
        public List<string> preAtkConRod1;
        public List<string> preAtkConRod2;
        public List<string> preAtkConRod3;
        /// <summary>
        /// The effect and dynamic-description lists hold one list of strings per entry, unlike the
        /// flat condition lists.
        /// </summary>
        public List<List<string>> preAtkEftRod1;
        public List<List<string>> preAtkEftRod2;
        public List<List<string>> preAtkEftRod3;
        public List<List<string>> preAtkDycRod1;
        public List<List<string>> preAtkDycRod2;
        public List<List<string>> preAtkDycRod3;
        public List<string> postAtkConRod1;
        public List<string> postAtkConRod2;
        public List<string> postAtkConRod3;
        public List<List<string>> postAtkEftRod1;
        public List<List<string>> postAtkEftRod2;
        public List<List<string>> postAtkEftRod3;
        public List<List<string>> postAtkDycRod1;
        public List<List<string>> postAtkDycRod2;
        public List<List<string>> postAtkDycRod3;

        /// <summary>
        /// Creates every collection. Until this runs they are all null, so it must come before any
        /// other member is used.
        /// </summary>
        public override void Init()
        {
            eventEffectMap = new Dictionary<int, IEventEffect>();
            willShowDesciName = new List<string>();
            willShowDesciId = new List<string>();
            willShowDynDesc = new List<string>();
            preAtkConRod1 = new List<string>();
            preAtkConRod2 = new List<string>();
            preAtkConRod3 = new List<string>();
            preAtkEftRod1 = new List<List<string>>();
            preAtkEftRod2 = new List<List<string>>();
            preAtkEftRod3 = new List<List<string>>();
            preAtkDycRod1 = new List<List<string>>();
            preAtkDycRod2 = new List<List<string>>();
            preAtkDycRod3 = new List<List<string>>();
            postAtkConRod1 = new List<string>();
            postAtkConRod2 = new List<string>();
            postAtkConRod3 = new List<string>();
            postAtkEftRod1 = new List<List<string>>();
            postAtkEftRod2 = new List<List<string>>();
            postAtkEftRod3 = new List<List<string>>();
            postAtkDycRod1 = new List<List<string>>();
            postAtkDycRod2 = new List<List<string>>();
            postAtkDycRod3 = new List<List<string>>();
        }

        public IEventEffect getEventEffect(int eventEffectId)
        {
            // The id is checked against the registered classes first. An unknown id is logged and
            // returns null without touching the cache, and StringToOperation then skips it.
            var classData = GetClassData(eventEffectId);
            if (classData == null)
            {
                BDebug.LogError("" + eventEffectId);
                return null;
            }
            if (!eventEffectMap.ContainsKey(eventEffectId))
            {
                // The instance is built with the registered type's parameterless constructor, and
                // only on the first request for this id.
                eventEffectMap.Add(eventEffectId, Activator.CreateInstance(classData.Type) as IEventEffect);
            }
            return eventEffectMap[eventEffectId];
        }

        /// <summary>
        /// Enters the event that the decision leads to: runs its effects, queues its descriptions and offers its decisions.
        /// </summary>
        public void toNextEvent(string decisionId)
        {
            var decisionJson = ConfigFileManager.Inst.getConfigFileJson(ConfigFileManager.Inst.decisionJsonName);
            // The decision's nextEvent names the event to enter. For example, decision "d1" with
            // nextEvent "e5" loads entry "e5" from the event config.
            var eventId = decisionJson[decisionId]["nextEvent"].ToString();
            var eventJson = ConfigFileManager.Inst.getConfigFileJson(ConfigFileManager.Inst.eventJsonName)[eventId];

            // Effects run before the descriptions are queued and before the offered decisions
            // change, so an effect still sees the previous decision lists.
            StringToOperation.excuteEffectStringList(JsonMapper.ToObject<List<string>>(eventJson["effect"].ToJson()));
            // Plain descriptions go to addDesc, then generated ones go to addGenDesc, each in the
            // order the event lists them.
            foreach (var desc in JsonMapper.ToObject<List<string>>(eventJson["desc"].ToJson()))
            {
                DescGenManager.Inst.addDesc(desc);
            }
            foreach (var genDesc in JsonMapper.ToObject<List<string>>(eventJson["genDesc"].ToJson()))
            {
                DescGenManager.Inst.addGenDesc(genDesc);
            }

            // The list is replaced, not appended to, so the previous event's choices are dropped.
            willShowDesciId = JsonMapper.ToObject<List<string>>(eventJson["decision"].ToJson());
            // The name list is rebuilt fresh so it stays index-aligned with the ids just read.
            willShowDesciName = new List<string>();
            foreach (var nextDecisionId in willShowDesciId)
            {
                // Each name id is read from the decision config and then translated through the
                // language config. For example, ids [a, b] give their two translated names in the
                // same order.
                willShowDesciName.Add(JsonRelatedManager.Inst.getAString(decisionJson[nextDecisionId]["name"].ToString()));
            }
        }
    }
}
