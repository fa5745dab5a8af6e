/*
 * Drives the real-name check window and the hall start-up through the UI root, the way a player
 * would, and reads the results back from UI text, console logs and stored values. A shared helper
 * opens the check, fills its inputs and presses sure, then returns the general dialog's text. Each
 * test starts from NewPlayer so the earlier tests' values don't leak in. The hall test leans on
 * the sign state that the login start leaves behind, so its two steps must run in that order.
 */
using System;
using BDFramework.ScreenView;
using BDFramework.UFlux;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static DistortionMission.Tests.TestGame;

namespace DistortionMission.Tests
{
    public class RealNameAndHallTests
    {
        /// <summary>
        /// Object name of the check window under the UI root, used to build every child path, while
        /// the window itself is loaded and shown through WindowEnum.RegionAuthWindow.
        /// </summary>
        private const string auth = "RealNameAuthWindow";

        /// <summary>
        /// Builds an 18-character number whose four-digit year sits after the first six digits. For
        /// example, 30 gives the current year minus 30, so the tests can pick an age without fixing
        /// a date.
        /// </summary>
        private static string idBornYearsAgo(int years)
        {
            return "110101" + (DateTime.Now.Year - years) + "01010011";
        }

        /// <summary>Opens the check, fills it in and presses sure; gives the dialog's text.</summary>
        private static string check(string idNum, string name, bool policy)
        {
            UIManager.Inst.LoadWindow(WindowEnum.RegionAuthWindow);
            UIManager.Inst.ShowWindow(WindowEnum.RegionAuthWindow);
            Find(auth + "/idNumInput").GetComponent<InputField>().text = idNum;
            Find(auth + "/nameInput").GetComponent<InputField>().text = name;
            Find(auth + "/policyToggle").GetComponent<Toggle>().isOn = policy;
            // Clears the dialog text with an empty message first, so the text read afterwards
            // comes from this press and not from an earlier check.
            UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage(""));
            Press(auth + "/sureButton");
            return TextAt("GeneralDialogWindow/desc");
        }

        [Fact]
        public void AnAdultPassesTheCheckAndItIsSaved()
        {
            NewPlayer();
            Assert.Equal("实名认证成功", check(idBornYearsAgo(30), "张三", true));
            Assert.False(Active(auth));
            // ReadSaved builds a new ValueData for the field instead of using the live
            // ValueManager object, so this asserts on what was stored.
            Assert.Equal("true", ReadSaved(ValueDataEnum.UserInfo).getValue("isRealAuth").singleResult);
        }

        [Fact]
        public void EachFailedCheckHasItsOwnMessage()
        {
            NewPlayer();
            Assert.Equal("身份证号和姓名不能为空", check("", "张三", true));
            // Dropping the first character leaves 17 characters, which must fail the format check
            // even though the digits are otherwise valid.
            Assert.Equal("身份证号格式不正确", check(idBornYearsAgo(30).Substring(1), "张三", true));
            Assert.Equal("身份证号格式不正确", check("13800138000", "张三", true));
            Assert.Equal("姓名只能是汉字", check(idBornYearsAgo(30), "Zhang", true));
            Assert.Equal("请先同意用户协议", check(idBornYearsAgo(30), "张三", false));
            // None of the input failures above close the window. Only the age rejection below
            // does.
            Assert.True(Active(auth));
            Assert.Equal("未满18岁，无法进入游戏", check(idBornYearsAgo(10), "张三", true));
            Assert.False(Active(auth));
            // Checks the live value: a rejected minor must not be marked as authenticated.
            Assert.Equal("false", UserInfo.getValue("isRealAuth").singleResult);
        }

        [Fact]
        public void TheCheckShowsTheRegionTextsAndItsOtherButtons()
        {
            NewPlayer();
            UIManager.Inst.LoadWindow(WindowEnum.RegionAuthWindow);
            // The toggle is switched on before the window is shown, so the assertion below proves
            // that showing the window turns it off again.
            Find(auth + "/policyToggle").GetComponent<Toggle>().isOn = true;
            UIManager.Inst.ShowWindow(WindowEnum.RegionAuthWindow);
            Assert.Equal("根据国家规定，游戏用户需要进行实名认证", TextAt(auth + "/desc"));
            Assert.Equal("请输入身份证号", TextAt(auth + "/idNumInput/Placeholder"));
            Assert.Equal("确定", TextAt(auth + "/sureButton/Text"));
            Assert.False(Find(auth + "/policyToggle").GetComponent<Toggle>().isOn);

            Press(auth + "/policyButton");
            Assert.EndsWith("dis_service.html", Application.lastOpenedURL);
            // Cancel asks for a screen view named Login, and the log line shows that none exists
            // here. The window must close anyway.
            Assert.Contains("no screen view Login", Log(() => Press(auth + "/cancelButton")));
            Assert.False(Active(auth));
        }

        [Fact]
        public void TheHallShowsTheBulletinBoardOnlyAfterLoginAndStopsItsMusicOnLeaving()
        {
            // Starts from the login sign state so that GameStart.Start takes the path that comes
            // after login.
            NewPlayer("WLogin");
            var fromLogin = Log(() => GameStart.Start());
            Assert.Contains("LoadWindow: unknown or loaded already BulletinBoardWindow", fromLogin);
            Assert.Contains("AudioSource play Audio/HALL1 (loop)", fromLogin);
            // The start moves the sign state to InHall, and the next step depends on that.
            Assert.Equal("InHall", UserInfo.getValue("signState").singleResult);

            // Navigating to the hall again while already InHall must stop and restart the looped
            // music, but must not load the bulletin board a second time.
            var fromHall = Log(() => ScreenViewManager.Inst.MainLayer.BeginNavTo(ScreenViewEnum.HallScreenView));
            Assert.Contains("AudioSource stop Audio/HALL1", fromHall);
            Assert.DoesNotContain("LoadWindow: unknown or loaded already BulletinBoardWindow", fromHall);
            Assert.Contains("AudioSource play Audio/HALL1 (loop)", fromHall);
        }
    }
}
