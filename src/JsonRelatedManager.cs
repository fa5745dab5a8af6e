/*
 * Looks up texts and item entries in the loaded config files. Every string getter picks a table
 * from a config, then indexes it first by language and then by id. All of them except
 * getAStringByBasicConfigByRegionLan take the language from the player's UserInfo field; that one
 * takes it from BasicConfig's regionLanguage instead. The item getters return raw JSON nodes for
 * one prop, skill or score entry, or for the store list.
 */
using BDFramework.Mgr;
using LitJson;

namespace DistortionMission
{
    /// <summary>
    /// Reads the config files through ConfigFileManager. A string table maps a language code to ids and texts.
    /// </summary>
    public class JsonRelatedManager : ManagerBase<JsonRelatedManager, ManagerAttribute>
    {
        /// <summary>
        /// Fetched through ConfigFileManager on every access.
        /// </summary>
        public JsonData basicConfig
        {
            get { return ConfigFileManager.Inst.getConfigFileJson(ConfigFileEnum.BasicConfig); }
        }

        #region strings
        public string getAStringByBasicConfig(string id)
        {
            return getAStringInLanguage(basicConfig["language"], id);
        }

        public string getAStringByBasicConfigByRegionLan(string id)
        {
            // The player's language setting is ignored here. For example, regionLanguage "en"
            // reads language["en"][id].
            return basicConfig["language"][basicConfig["regionLanguage"].ToString()][id].ToString();
        }

        public string getAStringByProps(string propsId, string id)
        {
            return getAStringInLanguage(getPropsConfFilePropsJson(propsId)["string"], id);
        }

        public string getAStringBySkills(string skillId, string id)
        {
            return getAStringInLanguage(getSkillConfFileSkillsJson(skillId)["string"], id);
        }

        public string getAStringByScore(string id, int storyId)
        {
            // The score config is indexed by story number; for example, storyId 0 reads the first
            // story's string table.
            return getAStringInLanguage(ConfigFileManager.Inst.getConfigFileJson(ConfigFileEnum.Score)[storyId]["string"], id);
        }

        public string getAString(string id)
        {
            return getAStringInLanguage(ConfigFileManager.Inst.getConfigFileJson(ConfigFileManager.Inst.languageJsonName), id);
        }

        public string getAString(string configFileName, string id)
        {
            return getAStringInLanguage(ConfigFileManager.Inst.getConfigFileJson(configFileName), id);
        }

        private string getAStringInLanguage(JsonData languageJson, string id)
        {
            // UserInfo is read on every call, so a language change made through setValue applies
            // to the next lookup. For example, "en" with id "12" returns languageJson["en"]["12"].
            var language = ValueManager.Inst.getValueDataField(ValueDataEnum.UserInfo).getValue("language").singleResult;
            return languageJson[language][id].ToString();
        }
        #endregion

        #region items
        public JsonData getPropsConfFilePropsJson(string propsId)
        {
            return ConfigFileManager.Inst.getConfigFileJson(ConfigFileEnum.Props)["props"][propsId];
        }

        public JsonData getStorePropsList()
        {
            // The store section of the Props config, kept apart from the props map keyed by id.
            return ConfigFileManager.Inst.getConfigFileJson(ConfigFileEnum.Props)["store"];
        }

        public JsonData getSkillConfFileSkillsJson(string skillId)
        {
            return ConfigFileManager.Inst.getConfigFileJson(ConfigFileEnum.Skills)["skills"][skillId];
        }

        public JsonData getScoreJsonFileItem(int storyId, string itemId)
        {
            return ConfigFileManager.Inst.getConfigFileJson(ConfigFileEnum.Score)[storyId]["items"][itemId];
        }
        #endregion
    }
}
