/*
 * Loads and caches parsed JSON config files by ConfigFileEnum value, and tracks which event,
 * decision and language files belong to the current story. Each getConfigFileJson overload loads a
 * TextAsset on first request and parses it with LitJson. The JsonData is kept until the matching
 * unloadConfigFileJson call drops it and releases the asset. initAndChangeStory unloads the
 * current story's three files and repoints the three names, so the new files load only when next
 * requested.
 */
using System;
using System.Collections.Generic;
using BDFramework.ResourceMgr;
using LitJson;
using UnityEngine;

namespace DistortionMission
{
    public class ConfigFileManager : BDFramework.Mgr.ManagerBase<ConfigFileManager,ConfigFileAttribute>
    {
        /// <summary>
        /// Keyed by the enum's integer value, which is also the index into
        /// ConfigFilePath.configFilePathList, so that list must follow the enum's order.
        /// </summary>
        private Dictionary<int, JsonData> configFileMap = new Dictionary<int, JsonData>();

        public ConfigFileEnum eventJsonName = ConfigFileEnum.SpringHospital_Event;
        public ConfigFileEnum decisionJsonName = ConfigFileEnum.SpringHospital_Decision;
        public ConfigFileEnum languageJsonName = ConfigFileEnum.SpringHospital_Language;
        

        public override void Init()
        {
        }

        public void initAndChangeStory(string storyName)
        {
            // Unloading must happen before the names change, because afterwards the old ids can no
            // longer be reached through these fields.
            unloadConfigFileJson(eventJsonName);
            unloadConfigFileJson(decisionJsonName);
            unloadConfigFileJson(languageJsonName);
            // For storyName "SpringHospital" this yields SpringHospital_Event; Enum.Parse throws
            // if the story lacks any of the three members.
            eventJsonName = (ConfigFileEnum)Enum.Parse(typeof(ConfigFileEnum), storyName + "_Event");
            decisionJsonName = (ConfigFileEnum)Enum.Parse(typeof(ConfigFileEnum), storyName + "_Decision");
            languageJsonName = (ConfigFileEnum)Enum.Parse(typeof(ConfigFileEnum), storyName + "_Language");
        }
        
        
        
        #region
        public JsonData getConfigFileJson(string configFileName)
        {
            var configFileId = (int)Enum.Parse(typeof(ConfigFileEnum), configFileName);
            if (!configFileMap.ContainsKey(configFileId))
            {
                // Later calls return the same cached JsonData instance, so edits to it last until
                // unload.
                var configFile = BResources.Load<TextAsset>(ConfigFilePath.configFilePathList[configFileId],LoadPathType.Bridle);
                configFileMap.Add(configFileId,JsonMapper.ToObject(configFile.text));
            }
            
            return configFileMap[configFileId];
        }

        public JsonData getConfigFileJson(ConfigFileEnum configFileEnum)
        {
            var configFileId = (int)configFileEnum;
            if (!configFileMap.ContainsKey(configFileId))
            {
                var configFile = BResources.Load<TextAsset>(ConfigFilePath.configFilePathList[configFileId],LoadPathType.Bridle);
                configFileMap.Add(configFileId,JsonMapper.ToObject(configFile.text));
            }
            
            return configFileMap[configFileId];
        }
        
        public void unloadConfigFileJson(string configFileName)
        {
            var configFileId = (int)Enum.Parse(typeof(ConfigFileEnum), configFileName);
            // Unloading a file that was never loaded does nothing.
            if (configFileMap.ContainsKey(configFileId))
            {
                configFileMap.Remove(configFileId);
                BResources.UnloadAsset(ConfigFilePath.configFilePathList[configFileId]);
            }
        }

        public void unloadConfigFileJson(ConfigFileEnum configFileEnum)
        {
            var configFileId = (int)configFileEnum;
            if (configFileMap.ContainsKey(configFileId))
            {
                configFileMap.Remove(configFileId);
                BResources.UnloadAsset(ConfigFilePath.configFilePathList[configFileId]);
            }
        }
        #endregion
    }
}
