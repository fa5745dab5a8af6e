// The host's part: a screen, a folder for saved data and the game's start. Then it acts as a player
// who buys the store's first item, and prints what the windows show.
using System;
using System.IO;
using System.Threading;
using BDFramework.UFlux;
using DistortionMission;
using UnityEngine;
using UnityEngine.UI;

Screen.SetResolution(1000, 600, false);
Application.persistentDataPath = Directory.CreateTempSubdirectory("DistortionMission").FullName;
GameStart.Start();

var root = UIManager.Inst.Root;
string textAt(string path) => root.Find(path).GetComponent<Text>().text;
void press(string path) => root.Find(path).GetComponent<Button>().onClick.Invoke();

UIManager.Inst.ShowWindow(WindowEnum.HallStoreWindow);
var grid = root.Find("HallStoreWindow/ScrollView/Viewport/Content");
for (int i = 0; i < grid.childCount; i++)
{
    Console.WriteLine("Store item: " + textAt("HallStoreWindow/ScrollView/Viewport/Content/" + i + "/desc"));
}

press("HallStoreWindow/ScrollView/Viewport/Content/0/Button");
Console.WriteLine("Description: " + textAt("HallStoreWindow/descTextSW/Viewport/Content/0/Text"));
Console.WriteLine("Button: " + textAt("HallStoreWindow/userOrBuyButton/Text"));

press("HallStoreWindow/userOrBuyButton");
var dialog = root.Find("GeneralDialogWindow").gameObject;
Console.WriteLine("Dialog: " + textAt("GeneralDialogWindow/desc"));
press("GeneralDialogWindow/sureButton");

// The report comes a second after the purchase
for (int waited = 0; !dialog.activeSelf && waited < 50; waited++)
{
    Thread.Sleep(100);
}
Console.WriteLine("Dialog: " + textAt("GeneralDialogWindow/desc"));
