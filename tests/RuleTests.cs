/*
 * Runs effect strings and condition strings directly through StringToOperation, StringToLogic and
 * VarStringToString. The tests check the GameInfo and UserInfo values, the dialog text and the
 * stored copies that result. Each test resets the player with NewPlayer first, because effects
 * accumulate in the shared value fields. The expected outcomes are taken from the assertions:
 * repeated effects are counted once, and later role changes depend on prior state.
 */
using System.Collections.Generic;
using Xunit;
using static DistortionMission.Tests.TestGame;

namespace DistortionMission.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Wraps one effect in a list because excuteEffectStringList only takes lists.
        /// </summary>
        private static void run(string effect)
        {
            StringToOperation.excuteEffectStringList(new List<string> { effect });
        }

        [Fact]
        public void AMonsterScoresOnceAndRaisesTheRole()
        {
            NewPlayer();
            run("11:1,0");

            Assert.Equal("10", GameInfo.getValue("storyScore").multipleResult[0]);
            Assert.Equal("1", GameInfo.getValue("totalCleMonsNum").singleResult);
            Assert.Equal("1", GameInfo.getValue("role").singleResult);
            Assert.Equal("Your role rises: Exorcist (you have cleared a monster)", TextAt("GeneralDialogWindow/desc"));
            Assert.Contains("A ghost in the ward is cleared.", EventManager.Inst.willShowDynDesc);
            // Reads storyScore back from the stored copy, so the scoring also has to be saved, not
            // just changed in memory.
            Assert.Equal("10", ReadSaved(ValueDataEnum.GameInfo).getValue("storyScore").multipleResult[0]);

            // Repeating the identical effect must leave both the score and the cleared count
            // unchanged.
            run("11:1,0");
            Assert.Equal("10", GameInfo.getValue("storyScore").multipleResult[0]);
            Assert.Equal("1", GameInfo.getValue("totalCleMonsNum").singleResult);
        }

        [Fact]
        public void TheRoleRisesOnlyWhenTheNextRoleHolds()
        {
            NewPlayer();
            run("11:1,0");
            // The second effect raises the count to 2 but leaves role at 1, so the count alone
            // does not decide the next role.
            run("11:2,0");
            Assert.Equal("2", GameInfo.getValue("totalCleMonsNum").singleResult);
            Assert.Equal("1", GameInfo.getValue("role").singleResult);

            // A third effect still adds to the score (the total reaches 35 over three runs) while
            // the cleared count stays at 2.
            run("11:3,0");
            Assert.Equal("2", GameInfo.getValue("totalCleMonsNum").singleResult);
            Assert.Equal("35", GameInfo.getValue("storyScore").multipleResult[0]);
        }

        [Fact]
        public void PassingAStoryFlipsOnlyItsOwnEntry()
        {
            NewPlayer();
            // Two entries, so the test can show that only the first one, which belongs to
            // SpringHospital here, is flipped.
            GameInfo.setValue("isStoryPassed", new List<string> { "false", "false" });
            run(InheriteEvent.PASS_JUDGE_STARTID + ":SpringHospital");

            Assert.Equal(new List<string> { "true", "false" }, ReadSaved(ValueDataEnum.GameInfo).getValue("isStoryPassed").multipleResult);
        }

        [Fact]
        public void GameInfoUpdateSavesTheGameInfo()
        {
            NewPlayer();
            GameInfo.setValue("role", "2");
            // Effect "9" takes no arguments. The role set just before must then appear in the
            // stored copy.
            run("9");
            Assert.Equal("2", ReadSaved(ValueDataEnum.GameInfo).getValue("role").singleResult);
        }

        [Fact]
        public void ConditionsCompareNumbersAsNumbersAndTextAsText()
        {
            NewPlayer();
            GameInfo.setValue("role", "2");

            Assert.True(StringToLogic.getConResult("true"));
            Assert.False(StringToLogic.getConResult("false"));
            Assert.True(StringToLogic.getConResult("GameInfo.role == 2"));
            Assert.False(StringToLogic.getConResult("GameInfo.role != 2"));
            Assert.False(StringToLogic.getConResult("GameInfo.role >= 3"));
            Assert.True(StringToLogic.getConResult("GameInfo.role <= 2"));
            // With role "2", a text comparison would put "2" after "10" and give true. False here
            // proves the values are compared as numbers.
            Assert.False(StringToLogic.getConResult("GameInfo.role > 10"));
            Assert.True(StringToLogic.getConResult("GameInfo.role < 10"));
            // Non-numeric values such as sign states are compared as plain text equality.
            Assert.True(StringToLogic.getConResult("UserInfo.signState == InHall"));
            Assert.False(StringToLogic.getConResult("UserInfo.signState == InStory"));
        }

        [Fact]
        public void RedMarkupBecomesRichText()
        {
            // Only the braced part is wrapped in a red color tag. The three spaces and the
            // trailing text must pass through unchanged.
            Assert.Equal("<color=#FF0000>09:05:03</color>   text", VarStringToString.translateVarStringToString("#R{09:05:03}   text"));
        }
    }
}
