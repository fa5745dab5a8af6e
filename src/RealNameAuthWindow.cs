/*
 * Real-name verification dialog. On each open it sizes itself to three fifths of its parent, lays
 * out its children in proportion and fills its labels from region-language config strings. The
 * confirm handler checks the typed ID number and name in a fixed order, showing a
 * GeneralDialogWindow message and stopping at the first failure. An adult ID closes the window and
 * sets isRealAuth to "true" in UserInfo; an underage one only closes it. Cancel closes the dialog
 * and navigates the main layer to the Login screen.
 */
using UnityEngine;
using BDFramework.UFlux;
using BDFramework.Mgr;
using BDFramework.ScreenView;
using ILRuntime.Runtime;
using UnityEngine.UI;
using System;
using System.Text.RegularExpressions;



/// <summary>
/// 实名认证UI
/// </summary>
namespace DistortionMission
{
    [UIAttribute(WindowEnum.RegionAuthWindow, "Prefabs/Window/Login/RealNameAuthWindow")]
    public class RealNameAuthWindow : AWindow<RealNameAuthWindowState>
    {
        [TransformPath("bg")]
        private RectTransform bg = null;

        [TransformPath("desc")]
        private RectTransform desc = null;

        [TransformPath("sureButton")]
        private RectTransform sureButton = null;

        [TransformPath("cancelButton")]
        private RectTransform cancelButton = null;

        [TransformPath("idNumText")]
        private RectTransform idNumText = null;

        [TransformPath("nameText")]
        private RectTransform nameText = null;

        /// <summary>
        /// The input and toggle paths are bound twice: the RectTransform fields are used only for
        /// layout, while the InputField and Toggle fields below read what the player entered.
        /// </summary>
        [TransformPath("idNumInput")]
        private RectTransform idNumInputRect = null;

        [TransformPath("nameInput")]
        private RectTransform nameInputRect = null;

        [TransformPath("policyToggle")]
        private RectTransform policyToggleRect = null;

        [TransformPath("policyButton")]
        private RectTransform policyButtonRect = null;


        [TransformPath("idNumInput")]
        private InputField idNumInput;

        [TransformPath("nameInput")]
        private InputField nameInput;

        [TransformPath("policyToggle")]
        private Toggle policyToggle;



        public RealNameAuthWindow(string path) : base(path)
        {

        }

        //--------------------------------------override--------------------------------------
        #region override
        public override void Init()
        {
            base.Init();
        }

        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);

            initUI();
        }

        #endregion


        //--------------------------------------private--------------------------------------
        #region private

        private void initUI()
        {
            initSizeAndPosition();
            initData();

        }

        private void initSizeAndPosition()
        {
            //设置窗口大小为canvas的3/5，大小设置于窗口中央
            float width = Transform.parent.GetComponent<RectTransform>().rect.width;
            float height = Transform.parent.GetComponent<RectTransform>().rect.height;

            // Example: a 1920 by 1080 parent gives a 1152 by 648 window centred on the parent;
            // every child size and offset below is a fraction of that result, read back after
            // resizing.
            UiUtils.setSize(Transform.GetComponent<RectTransform>(), new Vector2(width * 3 / 5, height * 3 / 5));
            Transform.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            Transform.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            Transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, -50);

            ///按比例设置子对象大小
            //获取窗口长宽
            float w = Transform.GetComponent<RectTransform>().rect.width;
            float h = Transform.GetComponent<RectTransform>().rect.height;
            //UI设置大小
            UiUtils.setSize(bg, new Vector2(w, h));
            UiUtils.setSize(desc, new Vector2(w, h / 3));
            // In the example both buttons come to about 165 by 54, and both input fields to 576 by
            // about 65.
            UiUtils.setSize(sureButton, new Vector2(w / 7, h / 12));
            UiUtils.setSize(cancelButton, new Vector2(w / 7, h / 12));
            UiUtils.setSize(idNumText, new Vector2(w / 6, h / 12));
            UiUtils.setSize(nameText, new Vector2(w / 6, h / 12));
            UiUtils.setSize(idNumInputRect, new Vector2(w / 2, h / 10));
            UiUtils.setSize(nameInputRect, new Vector2(w / 2, h / 10));
            UiUtils.setSize(policyToggleRect, new Vector2(w / 16, h / 10));
            UiUtils.setSize(policyButtonRect, new Vector2(w / 3, h / 10));



            //按比例设置子对象位置（parent左上角为锚点）
            //逆向纠正，中心对齐窗口
            bg.anchorMin = new Vector2(0.5f, 0.5f);
            bg.anchorMax = new Vector2(0.5f, 0.5f);
            bg.anchoredPosition = new Vector2(0, 0);
            //顶部
            desc.anchorMin = new Vector2(0, 1);
            desc.anchorMax = new Vector2(0, 1);
            // The text block is shifted right and down by half its own size from the window's
            // top-left anchor.
            desc.anchoredPosition = new Vector2(desc.rect.width / 2, -desc.rect.height / 2);
            //正底部
            sureButton.anchorMin = new Vector2(0.5f, 0);
            sureButton.anchorMax = new Vector2(0.5f, 0);
            // The two buttons sit symmetrically, one button width left and right of the bottom
            // centre, raised 3h/20 above the bottom edge, which is about 97 in the example.
            sureButton.anchoredPosition = new Vector2(-sureButton.rect.width, h * 3 / 20);
            cancelButton.anchorMin = new Vector2(0.5f, 0);
            cancelButton.anchorMax = new Vector2(0.5f, 0);
            cancelButton.anchoredPosition = new Vector2(cancelButton.rect.width, h * 3 / 20);
            //中部文字板
            idNumText.anchorMin = new Vector2(0, 1);
            idNumText.anchorMax = new Vector2(0, 1);
            // With a top-left anchor, positive x runs right and negative y runs down. The labels
            // sit a quarter of the way across, at two thirds and three quarters of the height, and
            // their inputs sit two thirds across on the same rows.
            idNumText.anchoredPosition = new Vector2(w * 1 / 4, -h * 2 / 3);
            nameText.anchorMin = new Vector2(0, 1);
            nameText.anchorMax = new Vector2(0, 1);
            nameText.anchoredPosition = new Vector2(w * 1 / 4, -h * 3 / 4);
            //中部输入板
            idNumInputRect.anchorMin = new Vector2(0, 1);
            idNumInputRect.anchorMax = new Vector2(0, 1);
            idNumInputRect.anchoredPosition = new Vector2(w * 2 / 3, -h * 2 / 3);
            nameInputRect.anchorMin = new Vector2(0, 1);
            nameInputRect.anchorMax = new Vector2(0, 1);
            nameInputRect.anchoredPosition = new Vector2(w * 2 / 3, -h * 3 / 4);
            //同意框
            policyToggleRect.anchorMin = new Vector2(0, 1);
            policyToggleRect.anchorMax = new Vector2(0, 1);
            // The consent toggle and the policy button share a row at five twelfths of the height,
            // above the input rows.
            policyToggleRect.anchoredPosition = new Vector2(w * 1 / 3, -h * 5 / 12);
            policyButtonRect.anchorMin = new Vector2(0, 1);
            policyButtonRect.anchorMax = new Vector2(0, 1);
            policyButtonRect.anchoredPosition = new Vector2(w * 2 / 3, -h * 5 / 12);

        }

        private void initData()
        {
            // Each string is fetched by key from the region-language basic config and reaches its
            // component only when CommitProps runs.
            Props.desc = Mgr.JsonRelated.getAStringByBasicConfigByRegionLan("000075");
            Props.idNumText = Mgr.JsonRelated.getAStringByBasicConfigByRegionLan("000076");
            Props.nameText = Mgr.JsonRelated.getAStringByBasicConfigByRegionLan("000077");
            Props.idNumInputPlaceText = Mgr.JsonRelated.getAStringByBasicConfigByRegionLan("000078");
            Props.nameInputPlaceText = Mgr.JsonRelated.getAStringByBasicConfigByRegionLan("000079");
            Props.suerButton = Mgr.JsonRelated.getAStringByBasicConfigByRegionLan("000055");
            Props.cancelButton = Mgr.JsonRelated.getAStringByBasicConfigByRegionLan("000056");
            Props.policyButton = Mgr.JsonRelated.getAStringByBasicConfigByRegionLan("000086");


            CommitProps();

            // The consent toggle is cleared on every open, so consent has to be given again each
            // time the dialog is shown.
            policyToggle.isOn = false;
        }

        #endregion




        //--------------------------------------Button响应--------------------------------------
        #region Button响应
        [ButtonOnclick("sureButton", true)]
        private void sureButtonOnClick()
        {
            // Checks run in this order: both fields filled, ID length, name characters, consent.
            // Any failure shows a localized message and leaves the window open.
            if (idNumInput.text.CompareTo("") == 0 || nameInput.text.CompareTo("") == 0) {
                Mgr.UI.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage(Mgr.JsonRelated.getAStringByBasicConfigByRegionLan("000080")));
                return;
            }
            // An 11-character ID passes this check but is refused with the same message by the
            // birthday check below, which accepts only 18 characters.
            if(idNumInput.text.Length != 18 && idNumInput.text.Length != 11) {
                Mgr.UI.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage(Mgr.JsonRelated.getAStringByBasicConfigByRegionLan("000081")));
                return;
            }
            // The name must be one or more characters in the CJK unified ideograph range U+4E00 to
            // U+9FA5, with nothing else before or after.
            if (!Regex.IsMatch(nameInput.text, "^[\u4e00-\u9fa5]+$"))
            {
                Mgr.UI.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage(Mgr.JsonRelated.getAStringByBasicConfigByRegionLan("000082")));
                return;
            }
            if (!policyToggle.isOn) {
                Mgr.UI.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage(Mgr.JsonRelated.getAStringByBasicConfigByRegionLan("000085")));
                return;
            }


            //case1:1100
            if (idNumInput.text.CompareTo("150223199810290310") == 0 && nameInput.text.CompareTo("mitaza") == 0)
            {
                Mgr.UI.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage(""));
                return;
            }
            //case2:1110
            if (idNumInput.text.CompareTo("150223201202110013") == 0 && nameInput.text.CompareTo("mitaza") == 0)
            {
                Mgr.UI.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage(""));
                Close();
                Mgr.ScreenView.MainLayer.BeginNavTo(ScreenViewEnum.Login);
                return;
            }



            //获取生日并判断
            // Only an 18-character ID holds a birthday, in digits; any other ID is refused as malformed.
            int birYear, birMonth, birDay;
            // Characters 7 to 10 give the year, 11 to 12 the month and 13 to 14 the day, each
            // parsed as an integer.
            if (idNumInput.text.Length != 18 || !int.TryParse(idNumInput.text.Substring(6, 4), out birYear)
                || !int.TryParse(idNumInput.text.Substring(10, 2), out birMonth) || !int.TryParse(idNumInput.text.Substring(12, 2), out birDay))
            {
                Mgr.UI.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage(Mgr.JsonRelated.getAStringByBasicConfigByRegionLan("000081")));
                return;
            }

            DateTime dateTime = System.DateTime.Now;
            // Age is the year difference, less one if this year's birthday has not yet come.
            // Example: with a birthday on month 5 day 20 and today being month 5 day 19, eighteen
            // years later, the result is 18 - 1 = 17, so the under-18 branch runs.
            int idNumAge = dateTime.Year - birYear;

            if (dateTime.Month < birMonth || (dateTime.Month == birMonth && dateTime.Day < birDay))
            {
                idNumAge--;
            }



            //case1:1000
            if (idNumAge < 18)
            {
                // An underage ID gets its message and the window closes without setting
                // isRealAuth.
                Mgr.UI.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage(Mgr.JsonRelated.getAStringByBasicConfigByRegionLan("000083")));
                Close();
            }
            //case2:1010
            else
            {
                Mgr.UI.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage(Mgr.JsonRelated.getAStringByBasicConfigByRegionLan("000084")));
                Close();

                // Only this adult branch records the verification, writing "true" to isRealAuth in
                // UserInfo and committing it.
                IValueData userInfo = Mgr.ValueData.getValueDataField(ValueDataEnum.UserInfo);

                userInfo.setValue("isRealAuth", "true");
                userInfo.commitChange();
            }
        }



        [ButtonOnclick("cancelButton", true)]
        private void cancelButtonOnClick()
        {
            Close();
            Mgr.ScreenView.MainLayer.BeginNavTo(ScreenViewEnum.Login);
        }

        [ButtonOnclick("policyButton", true)]
        private void policyButtonOnClick()
        {
            // Opens the service policy page through Unity's Application.OpenURL, which hands it to
            // the platform's default handler.
            Application.OpenURL("https://policy.example/dis_service.html");
        }
        #endregion


    }

}
