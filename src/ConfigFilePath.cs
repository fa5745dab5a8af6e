/*
 * Resource paths of the config files. Each entry's position lines up with ConfigFileEnum's order;
 * for example, Props is 4 and reads "Config/Props".
 */
using System.Collections.Generic;

namespace DistortionMission
{
    public static class ConfigFilePath
    {
        public static readonly List<string> configFilePathList = new List<string>
        {
            "Config/SpringHospital_Event",
            "Config/SpringHospital_Decision",
            "Config/SpringHospital_Language",
            "Config/BasicConfig",
            "Config/Props",
            "Config/Skills",
            "Config/Score",
        };
    }
}
