using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BDFramework.UFlux;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The managers are singletons shared by all tests
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DistortionMission.Tests
{
    /// <summary>
    /// The host's part: a 1000x600 screen, a new save folder and one start; then what a player does and sees.
    /// </summary>
    public static class TestGame
    {
        static TestGame()
        {
            Screen.SetResolution(1000, 600, false);
            Application.persistentDataPath = Directory.CreateTempSubdirectory("DistortionMissionTests").FullName;
            GameStart.Start();
        }

        public static IValueData UserInfo
        {
            get { return ValueManager.Inst.getValueDataField(ValueDataEnum.UserInfo); }
        }

        public static IValueData GameInfo
        {
            get { return ValueManager.Inst.getValueDataField(ValueDataEnum.GameInfo); }
        }

        /// <summary>A new player's values in that state, with empty story lists.</summary>
        public static void NewPlayer(string signState = "InHall")
        {
            UserInfo.setValue("signState", signState);
            UserInfo.setValue("isRealAuth", "false");
            GameInfo.setValue("role", "0");
            GameInfo.setValue("totalCleMonsNum", "0");
            GameInfo.setValue("scoreItemId", new List<string>());
            GameInfo.setValue("storyScore", new List<string> { "0" });
            GameInfo.setValue("isStoryPassed", new List<string> { "false" });
            EventManager.Inst.Init();
            DescGenManager.Inst.Init();
        }

        public static Transform Find(string path)
        {
            return UIManager.Inst.Root.Find(path);
        }

        public static string TextAt(string path)
        {
            return Find(path).GetComponent<Text>().text;
        }

        public static bool Active(string path)
        {
            return Find(path).gameObject.activeSelf;
        }

        public static void Press(string path)
        {
            Find(path).GetComponent<Button>().onClick.Invoke();
        }

        public static string Item(string window, int index)
        {
            return window + "/ScrollView/Viewport/Content/" + index;
        }

        /// <summary>What the game logs while the action runs.</summary>
        public static string Log(Action action)
        {
            var console = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return writer.ToString();
        }

        /// <summary>Waits for the general dialog to open with that text, as a delayed report does.</summary>
        public static void WaitForDialog(string text)
        {
            for (int waited = 0; waited < 50 && !(Active("GeneralDialogWindow") && TextAt("GeneralDialogWindow/desc") == text); waited++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal(text, TextAt("GeneralDialogWindow/desc"));
            Assert.True(Active("GeneralDialogWindow"));
        }

        public static IValueData ReadSaved(ValueDataEnum field)
        {
            return new ValueData(field);
        }
    }
}
