/*
 * Drives the hall's props and skills windows through their buttons and checks what they show and
 * what using, selling or sealing with an item does to the game data, EventManager's round lists
 * and the dialogs. Every test first calls NewPlayer, some with a sign state, then opens a window
 * with UIManager.ShowWindow. Elements are reached by slash paths that begin with the window's
 * name, and list entries through Item(window, index).
 */
using System.Collections.Generic;
using BDFramework.UFlux;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static DistortionMission.Tests.TestGame;

namespace DistortionMission.Tests
{
    public class PropsAndSkillsTests
    {
        /// <summary>
        /// Path prefixes naming the two windows' root objects.
        /// </summary>
        private const string props = "HallObjectWindow";
        private const string skills = "HallSkillWindow";

        [Fact]
        public void ThePropsWindowIsLaidOutFromTheScreen()
        {
            NewPlayer();
            UIManager.Inst.ShowWindow(WindowEnum.HallObjectWindow);

            // The scroll view's 420 and the description's 180 add up to the window's 600 width,
            // and the scroll view takes the window's full 360 height.
            Assert.Equal(new Vector2(600, 360), Find(props).GetComponent<RectTransform>().sizeDelta);
            Assert.Equal(new Vector2(420, 360), Find(props + "/ScrollView").GetComponent<RectTransform>().sizeDelta);
            Assert.Equal(new Vector2(180, 240), Find(props + "/descTextSW").GetComponent<RectTransform>().sizeDelta);
            Assert.Equal(new Vector2(50, 50), Find(props + "/closeButton").GetComponent<RectTransform>().sizeDelta);
            Assert.Equal(new Vector2(-90, -262.5f), Find(props + "/userOrBuyButton").GetComponent<RectTransform>().anchoredPosition);
            Assert.Equal(-330, Find(props + "/saleButton").GetComponent<RectTransform>().anchoredPosition.y);
        }

        [Fact]
        public void UsingAPropInTheHallRunsItsEffectsAndReports()
        {
            NewPlayer();
            UIManager.Inst.ShowWindow(WindowEnum.HallObjectWindow);
            // Entry 0 of the props list is the talisman that the rest of the file uses.
            Assert.Equal("Talisman", TextAt(Item(props, 0) + "/desc"));
            // A string bound to a Sprite member is loaded through BResources, whose placeholder
            // sprite is named after its path, so the name shows which image the entry asked for.
            Assert.Equal("Textures/props_2", Find(Item(props, 1) + "/bg").GetComponent<Image>().sprite.name);

            // Entry 1 offers no actions in the hall, so selecting it leaves both action buttons
            // hidden.
            Press(Item(props, 1) + "/Button");
            Assert.False(Active(props + "/userOrBuyButton"));
            Assert.False(Active(props + "/saleButton"));
            Press(Item(props, 0) + "/Button");
            Assert.True(Active(props + "/userOrBuyButton"));
            Assert.True(Active(props + "/saleButton"));
            // Pressing the selected entry again deselects it and hides both buttons.
            Press(Item(props, 0) + "/Button");
            Assert.False(Active(props + "/userOrBuyButton"));
            Assert.False(Active(props + "/saleButton"));

            // The entry must be selected again first, because the press above left nothing
            // selected.
            Press(Item(props, 0) + "/Button");
            Press(props + "/userOrBuyButton");
            // Using the talisman in the hall changes storyScore, whose first entry reads 10
            // afterwards, and deselects it.
            Assert.Equal("10", GameInfo.getValue("storyScore").multipleResult[0]);
            Assert.False(Active(props + "/userOrBuyButton"));
            WaitForDialog("The talisman burns.");
        }

        [Fact]
        public void SellingAsksFirstThenHidesTheButtons()
        {
            NewPlayer();
            UIManager.Inst.ShowWindow(WindowEnum.HallObjectWindow);
            Press(Item(props, 0) + "/Button");
            // Selling asks for confirmation through the general dialog, which offers a cancel
            // button.
            Press(props + "/saleButton");
            Assert.Equal("Sell this item?", TextAt("GeneralDialogWindow/desc"));
            Assert.True(Active("GeneralDialogWindow/cancelButton"));

            // Only the confirm button sells the item and clears the selection.
            Press("GeneralDialogWindow/sureButton");
            Assert.False(Active(props + "/userOrBuyButton"));
            Assert.False(Active(props + "/saleButton"));
            WaitForDialog("You sold a talisman.");
        }

        [Fact]
        public void UsingAPropInAStoryRegistersItsRounds()
        {
            // In a story, selecting the talisman offers use but not sale.
            NewPlayer("InStory");
            UIManager.Inst.ShowWindow(WindowEnum.HallObjectWindow);
            Press(Item(props, 0) + "/Button");
            Assert.True(Active(props + "/userOrBuyButton"));
            Assert.False(Active(props + "/saleButton"));
            Press(props + "/userOrBuyButton");

            var events = EventManager.Inst;
            // Using the item registers its effect on round 1 before the attack: condition "true",
            // effect "9" and a description in a red colour tag.
            Assert.Equal(new List<string> { "true" }, events.preAtkConRod1);
            Assert.Equal(new List<string> { "9" }, events.preAtkEftRod1[0]);
            Assert.StartsWith("<color=#FF0000>", events.preAtkDycRod1[0][0]);
            Assert.EndsWith("</color>   The talisman glows.", events.preAtkDycRod1[0][0]);
            // The second description of round 1 is a single space.
            Assert.Equal(" ", events.preAtkDycRod1[0][1]);
            // Rounds 2 and 3 get no pre-attack entries, only one post-attack entry each.
            Assert.Empty(events.preAtkConRod2);
            Assert.Empty(events.preAtkConRod3);
            Assert.Single(events.postAtkConRod2);
            Assert.Single(events.postAtkConRod3);
            // The newest entry of willShowDynDesc carries the burn text.
            Assert.EndsWith("</color>   The talisman burns.", events.willShowDynDesc[events.willShowDynDesc.Count - 1]);
        }

        [Fact]
        public void SealingWaitsForConfirmationAndReturnsToTheStory()
        {
            NewPlayer("InSeal");
            UIManager.Inst.ShowWindow(WindowEnum.HallObjectWindow);
            Press(Item(props, 0) + "/Button");
            Press(props + "/userOrBuyButton");
            // In a seal, using the item asks first instead of acting at once.
            Assert.Equal("Use this item to seal?", TextAt("GeneralDialogWindow/desc"));
            // Cancelling leaves the player in the seal and queues no description.
            Press("GeneralDialogWindow/cancelButton");
            Assert.Equal("InSeal", UserInfo.getValue("signState").singleResult);
            Assert.Empty(EventManager.Inst.willShowDynDesc);

            Press(Item(props, 0) + "/Button");
            Press(props + "/userOrBuyButton");
            // Confirming ends the seal, returns to the story and closes the props window.
            Press("GeneralDialogWindow/sureButton");
            Assert.Equal("InStory", UserInfo.getValue("signState").singleResult);
            Assert.False(Active(props));
            Assert.EndsWith("The talisman burns.", EventManager.Inst.willShowDynDesc[EventManager.Inst.willShowDynDesc.Count - 1]);

            // Back in the seal, the close button on its own also returns the player to the story.
            UserInfo.setValue("signState", "InSeal");
            UIManager.Inst.ShowWindow(WindowEnum.HallObjectWindow);
            Press(props + "/closeButton");
            Assert.Equal("InStory", UserInfo.getValue("signState").singleResult);
        }

        [Fact]
        public void SkillsAreUsedOnlyInAStory()
        {
            NewPlayer();
            // In the hall a skill can be selected, but no use button appears.
            UIManager.Inst.ShowWindow(WindowEnum.HallSkillWindow);
            Assert.Equal("Judgement", TextAt(Item(skills, 0) + "/desc"));
            Press(Item(skills, 0) + "/Button");
            Assert.False(Active(skills + "/userOrBuyButton"));

            // Once signState is InStory and the window is shown again, skill 1 still offers no use
            // button, while skill 0 toggles it.
            UserInfo.setValue("signState", "InStory");
            UIManager.Inst.ShowWindow(WindowEnum.HallSkillWindow);
            Press(Item(skills, 1) + "/Button");
            Assert.False(Active(skills + "/userOrBuyButton"));
            Press(Item(skills, 0) + "/Button");
            Assert.True(Active(skills + "/userOrBuyButton"));
            Press(Item(skills, 0) + "/Button");
            Assert.False(Active(skills + "/userOrBuyButton"));

            Press(Item(skills, 0) + "/Button");
            Press(skills + "/userOrBuyButton");
            // Using Judgement marks the story as passed and adds one pre-attack entry on round 1
            // and one post-attack entry on round 3.
            Assert.Equal("true", GameInfo.getValue("isStoryPassed").multipleResult[0]);
            Assert.Single(EventManager.Inst.preAtkConRod1);
            Assert.Single(EventManager.Inst.postAtkConRod3);
            Assert.EndsWith("The ghost is judged.", EventManager.Inst.willShowDynDesc[EventManager.Inst.willShowDynDesc.Count - 1]);
            Assert.False(Active(skills + "/userOrBuyButton"));
        }
    }
}
