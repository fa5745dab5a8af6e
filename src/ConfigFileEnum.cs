namespace DistortionMission
{
    /// <summary>
    /// The config files, in the order of ConfigFilePath.configFilePathList.
    /// </summary>
    public enum ConfigFileEnum
    {
        SpringHospital_Event,
        SpringHospital_Decision,
        SpringHospital_Language,
        BasicConfig,
        Props,
        Skills,
        Score,
    }
}
