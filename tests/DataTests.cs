/*
 * Checks the data layer against the story's JSON files. It confirms that a config file is cached
 * until it is unloaded, that strings come back by key from the story, basic and regional configs,
 * and that a missing key throws. It also confirms that values set on GameInfo reach the saved copy
 * only through commitChange.
 */
using System.Collections.Generic;
using LitJson;
using Xunit;
using static DistortionMission.Tests.TestGame;

namespace DistortionMission.Tests
{
    public class DataTests
    {
        [Fact]
        public void StoryConfigLoadsUnloadsAndFailsOnAMissingString()
        {
            NewPlayer();
            ConfigFileManager.Inst.initAndChangeStory("SpringHospital");
            var language = ConfigFileManager.Inst.getConfigFileJson(ConfigFileEnum.SpringHospital_Language);

            Assert.Equal("Open the ward door", language["en"]["d1"].ToString());
            // The enum value and its name give the same cached object.
            Assert.Same(language, ConfigFileManager.Inst.getConfigFileJson("SpringHospital_Language"));
            ConfigFileManager.Inst.unloadConfigFileJson(ConfigFileEnum.SpringHospital_Language);
            // After the unload, the next fetch parses the file again, so it returns a new object.
            Assert.NotSame(language, ConfigFileManager.Inst.getConfigFileJson(ConfigFileEnum.SpringHospital_Language));

            Assert.Equal("Open the ward door", JsonRelatedManager.Inst.getAString("d1"));
            Assert.Equal("Sell", JsonRelatedManager.Inst.getAStringByBasicConfig("000010"));
            Assert.Equal("确定", JsonRelatedManager.Inst.getAStringByBasicConfigByRegionLan("000055"));
            // A missing key throws instead of returning null or an empty string.
            Assert.Throws<KeyNotFoundException>(() => JsonRelatedManager.Inst.getAString("missing"));
            Assert.Throws<KeyNotFoundException>(() => JsonRelatedManager.Inst.getAStringByProps("10001", "missing"));
        }

        [Fact]
        public void ValueDataIsReadBackOnlyOnceCommitted()
        {
            NewPlayer();
            GameInfo.setValue("role", "3");
            GameInfo.setValue("scoreItemId", new List<string> { "1", "2" });
            // An uncommitted value is already visible through getValue.
            Assert.Equal("3", GameInfo.getValue("role").singleResult);
            GameInfo.commitChange();
            // This value is set after the commit, so the saved copy still holds 3; single values
            // come back in singleResult, lists in multipleResult.
            GameInfo.setValue("role", "4");

            var saved = ReadSaved(ValueDataEnum.GameInfo);
            Assert.Equal("3", saved.getValue("role").singleResult);
            Assert.Equal(new List<string> { "1", "2" }, saved.getValue("scoreItemId").multipleResult);
        }
    }
}
