/*
 * Exercises the hall store window and the general dialog by pressing buttons found under the UI
 * root. The tests read back layout sizes, item texts and the audio lines written to the console.
 * Buying goes question dialog, then sure, then a report that arrives later, so the test polls with
 * WaitForDialog rather than reading at once. The last test sends dialog messages directly to pin
 * down when cancel is offered and when the callback runs.
 */
using System.Threading;
using BDFramework.UFlux;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static DistortionMission.Tests.TestGame;

namespace DistortionMission.Tests
{
    public class StoreTests
    {
        private const string store = "HallStoreWindow";

        [Fact]
        public void BrowsingShowsTheItemsAndOffersBuyingWhereAllowed()
        {
            NewPlayer();
            UIManager.Inst.ShowWindow(WindowEnum.HallStoreWindow);

            // The store is 600 by 360 and centered. Its scroll view is 420 wide, which is exactly
            // 5 cells of 84, matching the five-column constraint.
            Assert.Equal(new Vector2(600, 360), Find(store).GetComponent<RectTransform>().sizeDelta);
            Assert.Equal(new Vector2(0, 0), Find(store).GetComponent<RectTransform>().anchoredPosition);
            Assert.Equal(420, Find(store + "/ScrollView").GetComponent<RectTransform>().rect.width);
            var grid = Find(store + "/ScrollView/Viewport/Content").GetComponent<GridLayoutGroup>();
            Assert.Equal(new Vector2(84, 84), grid.cellSize);
            Assert.Equal(5, grid.constraintCount);
            Assert.Equal(2, Find(store + "/ScrollView/Viewport/Content").childCount);
            Assert.Equal("Talisman", TextAt(Item(store, 0) + "/desc"));
            Assert.Equal("Bronze Mirror", TextAt(Item(store, 1) + "/desc"));

            // Selecting the first item plays a sound, shows its description and offers the buy
            // button.
            Assert.Contains("play Audio/MAINB3", Log(() => Press(Item(store, 0) + "/Button")));
            Assert.Equal("A paper talisman that burns a ghost away.", TextAt(store + "/descTextSW/Viewport/Content/0/Text"));
            Assert.True(Active(store + "/userOrBuyButton"));

            // Pressing the same item a second time deselects it and hides the button again.
            Press(Item(store, 0) + "/Button");
            Assert.False(Active(store + "/userOrBuyButton"));

            // The second item shows its description but never offers buying.
            Press(Item(store, 1) + "/Button");
            Assert.Equal("A master's mirror that shows what hides.", TextAt(store + "/descTextSW/Viewport/Content/0/Text"));
            Assert.False(Active(store + "/userOrBuyButton"));
        }

        [Fact]
        public void BuyingAsksFirstAndReportsASecondLater()
        {
            NewPlayer();
            UIManager.Inst.ShowWindow(WindowEnum.HallStoreWindow);
            Press(Item(store, 0) + "/Button");

            Assert.Contains("play Audio/MAINB1", Log(() => Press(store + "/userOrBuyButton")));
            Assert.Equal("Buy this item?", TextAt("GeneralDialogWindow/desc"));
            // After cancel, the test sleeps 1.3 s and then checks that no delayed report has
            // reopened the dialog.
            Press("GeneralDialogWindow/cancelButton");
            Thread.Sleep(1300);
            Assert.False(Active("GeneralDialogWindow"));

            Press(store + "/userOrBuyButton");
            Press("GeneralDialogWindow/sureButton");
            // The report arrives later, so this polls up to 50 times at 100 ms, about 5 s, before
            // asserting.
            WaitForDialog("You bought a talisman.");
            Press("GeneralDialogWindow/sureButton");

            // The closing sound's name is matched exactly as logged, including its mixed case.
            Assert.Contains("play Audio/ClOSE1", Log(() => Press(store + "/closeButton")));
            Assert.False(Active(store));
        }

        [Fact]
        public void TheDialogOffersCancelOnlyForQuestionsAndRunsTheCallbackOnSure()
        {
            NewPlayer();
            var confirmed = 0;
            // A message with only text is a report: it shows no cancel button, and sure closes it.
            UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage("report"));
            Assert.True(Active("GeneralDialogWindow"));
            Assert.False(Active("GeneralDialogWindow/cancelButton"));
            Press("GeneralDialogWindow/sureButton");
            Assert.False(Active("GeneralDialogWindow"));

            // The extra arguments turn the message into a question with cancel. Cancelling must
            // close the dialog without calling the callback.
            UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage("question", 1, () => confirmed++));
            Assert.True(Active("GeneralDialogWindow/cancelButton"));
            Press("GeneralDialogWindow/cancelButton");
            Assert.False(Active("GeneralDialogWindow"));
            Assert.Equal(0, confirmed);

            UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage("question", 1, () =>
            {
                // Runs inside the callback, so it proves the dialog is already hidden when the
                // sure callback is invoked.
                Assert.False(Active("GeneralDialogWindow"));
                confirmed++;
            }));
            Press("GeneralDialogWindow/sureButton");
            Assert.Equal(1, confirmed);
        }
    }
}
