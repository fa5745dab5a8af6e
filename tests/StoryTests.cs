/*
 * Plays through the SpringHospital story and checks the description entries that DescGenManager
 * queues, in order. Each test switches the story with initAndChangeStory before queueing, so keys
 * resolve against that story. The decision test also builds a DecisionWindow under a 1000 by 600
 * parent and presses one of its choices. The other two tests check how plain keys, file-qualified
 * keys and "@" suffixes pick the text and the description type.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static DistortionMission.Tests.TestGame;

namespace DistortionMission.Tests
{
    public class StoryTests
    {
        /// <summary>
        /// Takes the next entry off the queue, so the calls must follow the order in which the
        /// entries were queued.
        /// </summary>
        private static void assertNext(DescType descType, string desc)
        {
            var entity = DescGenManager.Inst.eventInnerDescList.Dequeue();
            Assert.Equal(descType, entity.descType);
            Assert.Equal(desc, entity.desc);
        }

        [Fact]
        public void ADecisionLeadsToItsEvent()
        {
            NewPlayer("InStory");
            ConfigFileManager.Inst.initAndChangeStory("SpringHospital");
            // Moving to event "0" queues three descriptions, alternating between the two types.
            EventManager.Inst.toNextEvent("0");
            assertNext(DescType.Phenomenon, "The spring hospital is dark and cold.");
            assertNext(DescType.Emphasis, "Something moves in the ward.");
            assertNext(DescType.Phenomenon, "A bell rings far away.");

            var parent = (RectTransform)new GameObject("StoryWindow").transform;
            parent.sizeDelta = new Vector2(1000, 600);
            var windowTransform = (RectTransform)parent.Find("DecisionWindow");
            var window = new DecisionWindow(windowTransform);
            window.Open();

            // Against the 1000 by 600 parent, 250 equals 1000/4 and 480 equals 600 × 0.8. The x
            // offset of -125 is half the width, with the anchor on the right edge at mid-height.
            Assert.Equal(new Vector2(250, 480), windowTransform.sizeDelta);
            Assert.Equal(new Vector2(1, 0.5f), windowTransform.anchorMin);
            Assert.Equal(new Vector2(-125, 0), windowTransform.anchoredPosition);
            var content = windowTransform.Find("ScrollView/Viewport/Content");
            Assert.Equal(2, content.childCount);
            Assert.Equal("Open the ward door", content.Find("0/Button/Text").GetComponent<Text>().text);
            Assert.Equal("Look under the bed", content.Find("1/Button/Text").GetComponent<Text>().text);

            // Choosing the second option queues that event's three descriptions and brings the
            // story score to 20.
            content.Find("1/Button").GetComponent<Button>().onClick.Invoke();
            assertNext(DescType.Emphasis, "A ghost hides under the bed!");
            assertNext(DescType.Phenomenon, "You burn it away.");
            assertNext(DescType.Emphasis, "The bell stops.");
            Assert.Equal("20", GameInfo.getValue("storyScore").multipleResult[0]);

            // Reopening rebuilds the list without the choice already taken, so one entry is left.
            window.Open();
            Assert.Equal(1, content.childCount);
            Assert.Equal("Open the ward door", content.Find("0/Button/Text").GetComponent<Text>().text);
        }

        [Fact]
        public void DescriptionsComeFromTheStoryOrANamedFile()
        {
            NewPlayer("InStory");
            ConfigFileManager.Inst.initAndChangeStory("SpringHospital");
            // A plain key resolves in the current story and comes out as Phenomenon. Per the
            // assertions, an "@1" suffix gives Emphasis.
            DescGenManager.Inst.addDesc("e2");
            DescGenManager.Inst.addDesc("e3@1");
            DescGenManager.Inst.addDesc("SpringHospital_Language.e3b");
            // The file-qualified e2 with "@1" gives the same text as the plain "e2", only with the
            // Emphasis type.
            DescGenManager.Inst.addDesc("SpringHospital_Language.e2@1");

            assertNext(DescType.Phenomenon, "The ward is empty.");
            assertNext(DescType.Emphasis, "A ghost hides under the bed!");
            assertNext(DescType.Phenomenon, "You burn it away.");
            assertNext(DescType.Emphasis, "The ward is empty.");
        }

        [Fact]
        public void GeneratedDescriptionsReachTheDefaultOrANamedGenerator()
        {
            NewPlayer("InStory");
            ConfigFileManager.Inst.initAndChangeStory("SpringHospital");
            // "7" uses the default generator, and "StoryString.7@1" must give the same text as
            // Emphasis. An explicit "@0" gives Phenomenon.
            DescGenManager.Inst.addGenDesc("7");
            DescGenManager.Inst.addGenDesc("StoryString.7@1");
            DescGenManager.Inst.addGenDesc("8@0");

            assertNext(DescType.Phenomenon, "A bell rings far away.");
            assertNext(DescType.Emphasis, "A bell rings far away.");
            assertNext(DescType.Phenomenon, "The bell stops.");
            // Id 5 has no generator, so the lookup returns null.
            Assert.Null(DescGenManager.Inst.getDescGen(5));
        }
    }
}
