/*
 * Shows a grid of skill icons in a centred popup, lets the player pick one, and applies that
 * skill's effects when the use button is pressed. Open lays out the panel relative to its parent.
 * It then loads the skill list from cached game or story value data, chosen by the player's sign
 * state, and adds one PropItem per skill through addItem. Each item's click closure toggles
 * selection, keeps selectedList in step with the items' isSelectedColor, replaces the description
 * text and decides whether the use button shows. The use button reads the selected skill's JSON
 * and queues pre- and post-attack conditions, effects and descriptions into EventManager round
 * lists. It then runs the immediate use effects and reloads the whole window through initUI.
 */
using BDFramework.Mgr;
using BDFramework.UFlux;
using BDFramework.UFlux.View;
using BDFramework.UFlux.View.Props;
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;

namespace DistortionMission
{
    /// <summary>
    /// Binds the window to its enum id and prefab path; its state type is SkillWindowState, whose
    /// Props the methods below fill and push with CommitProps.
    /// </summary>
    [UIAttribute((int)WindowEnum.HallSkillWindow, "Prefabs/Window/Hall/PropsWindow")]
    public class HallSkillWindow : AWindow<SkillWindowState>
    {
        [TransformPath("bg")]
        RectTransform bg;

        [TransformPath("ScrollView")]
        RectTransform scrollRect;

        /// <summary>
        ///描述文本
        /// </summary>
        [TransformPath("descTextSW")]
        RectTransform descText;

        //用*按钮
        [TransformPath("userOrBuyButton")]
        RectTransform userOrBuyButtonRect;

        //出售按钮
        [TransformPath("saleButton")]
        RectTransform saleButtonRect;

        [TransformPath("ScrollView/Viewport/Content")]
        GridLayoutGroup scrollGridGroup;

        [TransformPath("closeButton")]
        RectTransform closeButton;

        private HallApiModel hallApi;

        /// <summary>
        /// These value data handles are fetched lazily by initData on the first load and reused by
        /// later loads and by the click handlers.
        /// </summary>
        private IValueData userInfo = null;

        private IValueData gameInfo = null;

        private IValueData storyInfo = null;

        /// <summary>
        /// Skill IDs currently marked selected; the list is recreated on each initData, the item
        /// click closure replaces entry 0 when another skill is picked, and the use handler reads
        /// only entry 0.
        /// </summary>
        private List<string> selectedList;

        /// <summary>
        /// Formatted descriptions gathered by executeEffect during one use click; the list is
        /// recreated at the start of each click and then copied into EventManager.willShowDynDesc.
        /// </summary>
        private List<string> willShowDynDesc;

        public HallSkillWindow(string path) : base(path)
        {

        }

        public HallSkillWindow(Transform transform) : base(transform)
        {

        }

        public override void Open(UIMsgData uiMsg = null)
        {
            // The base open runs first, then every open redoes the layout and reloads the list, so
            // a selection from an earlier visit is dropped.
            base.Open(uiMsg);
            initUI();
        }

        public override void Init()
        {
            base.Init();
     
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void initUI()
        {
            // Layout must come before data because addItem sizes each item from the grid cell size
            // set during layout.
            initSizeAndPosition();
            initData();
        }

        /// <summary>
        /// 初始化布局参数
        /// </summary>
        private void initSizeAndPosition()
        {
            //首先设置背景panel的大小和位置
            float parentWidth = Transform.parent.GetComponent<RectTransform>().rect.width;
            float parentHeight = Transform.parent.GetComponent<RectTransform>().rect.height;
            // The window becomes three fifths of its parent on each axis, centred and pushed to z
            // -20; for example, a 1000x600 parent gives a 600x360 window.
            UiUtils.setSize(Transform.GetComponent<RectTransform>(), new Vector2(parentWidth * 3 / 5, parentHeight * 3 / 5));
            Transform.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            Transform.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            Transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0.0f, 0.0f, -20.0f);

            // The sizes below are read back from the resized window. With a 600x360 window, the
            // scroll area is 420x360, the description 180x240 and the close button 50x50, square
            // because both sides use the width.
            float width = Transform.GetComponent<RectTransform>().rect.width;
            float height = Transform.GetComponent<RectTransform>().rect.height;
            //然后设置背景、滑动区域、描述文本和关闭按钮的大小
            UiUtils.setSize(bg, new Vector2(width, height));
            UiUtils.setSize(scrollRect, new Vector2(width * 7 / 10, height));
            UiUtils.setSize(descText, new Vector2(width * 3 / 10, height * 2 / 3));
            UiUtils.setSize(closeButton, new Vector2(width * 1 / 12, width * 1 / 12));

            //设置背景的位置
            bg.anchorMin = new Vector2(0.5f, 0.5f); 
            bg.anchorMax = new Vector2(0.5f, 0.5f);
            bg.anchoredPosition = new Vector2(0.0f, 0.0f);

            //然后设置滑动区域
            scrollRect.anchorMin = new Vector2(0.0f, 0.5f);
            scrollRect.anchorMax = new Vector2(0.0f, 0.5f);
            // Anchored at the left middle and shifted right by half its width, so with a centred
            // pivot its left edge meets the window's left edge (an x of 210 for a 420-wide area).
            scrollRect.anchoredPosition = new Vector2(scrollRect.rect.width / 2, 0.0f);

            //然后设置描述文本
            descText.anchorMin = new Vector2(1.0f, 1.0f);
            descText.anchorMax = new Vector2(1.0f, 1.0f);
            // Anchored to the top-right corner and moved left and down by half its size, which for
            // a centred pivot tucks it inside that corner.
            descText.anchoredPosition = new Vector2(-descText.rect.width / 2, -descText.rect.height / 2);

            //设置关闭按钮
            closeButton.anchorMin = new Vector2(1.0f, 1.0f);
            closeButton.anchorMax = new Vector2(1.0f, 1.0f);
            // A positive x moves the close button right by half its width, so for a centred pivot
            // it sits just outside the right edge, aligned with the top.
            closeButton.anchoredPosition = new Vector2(closeButton.rect.width / 2, -closeButton.rect.height / 2);

            userOrBuyButtonRect.gameObject.SetActive(false);
            // Five square cells, each one fifth of the scroll width and with no spacing, fill a
            // row exactly; 420/5 gives 84-unit cells.
            scrollGridGroup.cellSize = new Vector2(scrollRect.rect.width / 5, scrollRect.rect.width / 5);
            scrollGridGroup.spacing = new Vector2(0, 0);
            scrollGridGroup.constraintCount = 5;
            userOrBuyButtonRect.gameObject.SetActive(false);
            // Both action buttons start hidden on every load.
            saleButtonRect.gameObject.SetActive(false);
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void initData()
        {
            // Each handle is fetched once and kept across reopenings.
            if (userInfo == null)
            {
                userInfo = ValueManager.Inst.getValueDataField(ValueDataEnum.UserInfo);
            }

            if (gameInfo == null)
            {
                gameInfo = ValueManager.Inst.getValueDataField(ValueDataEnum.GameInfo);
            }
           
            if (storyInfo == null)
            {
                storyInfo = ValueManager.Inst.getValueDataField(ValueDataEnum.StoryInfo);
            }

            // signState picks the source: in the hall, the skills list from game info; in story or
            // seal state, the permSkills list from story info; any other state leaves skillList
            // null.
            string curState = userInfo.getValue("signState").singleResult;
            List<string> skillList = null;
            if (curState.CompareTo("InHall") == 0)
            {
                skillList = gameInfo.getValue("skills").multipleResult;
                BDebug.Log("HallSkillWindow  initData2   " + gameInfo.getValue("skills").multipleResult.Count.ToString());
            }
            else if (curState.CompareTo("InStory") == 0 || curState.CompareTo("InSeal") == 0)
            {
                BDebug.Log("HallSkillWindow  initData1  " + curState);
                skillList = storyInfo.getValue("permSkills").multipleResult;
            }


            //设置按钮文字
            Props.buttonText = JsonRelatedManager.Inst.getAStringByBasicConfig("000069");

            // Clearing and committing before adding makes the bound list drop old entries; the
            // default description, keyed by a basic config ID, is shown after that.
            Props.DescTextList.Clear();
            CommitProps();
            //添加默认信息
            addDescTextItem(JsonRelatedManager.Inst.getAStringByBasicConfig("000121"));

            // Selection and grid are reset together, so selectedList never names an item from a
            // previous load.
            selectedList = new List<string>();
            Props.CotentList.Clear();
            CommitProps();
            for (int i = 0; i < skillList.Count; i++)
            {
                // Each skill ID is paired with its JSON from the skill config, which addItem reads
                // for the name, the picture and the use rules.
                addItem(skillList[i], JsonRelatedManager.Inst.getSkillConfFileSkillsJson(skillList[i]));
            }
        }

        /// <summary>
        /// Builds the timestamp used in description prefixes as hours, minutes and seconds, then
        /// year, month and day, zero-padded; 9 h 5 min 3 s gives 09:05:03 ahead of the date part.
        /// </summary>
        private string getCurDateFromatString()
        {
            DateTime now = DateTime.Now;
            int hour = now.Hour;   //获取现在的小时
            int minute = now.Minute; //获取分钟
            int second = now.Second; //获取秒
            int year = now.Year;   //获取年
            int month = now.Month;   //获取月
            int day = now.Day;   //获取日
            return string.Format("{0:D2}:{1:D2}:{2:D2} {3:D4}/{4:D2}/{5:D2}",
                            hour, minute, second, year, month, day);
        }

        /// <summary>
        /// 添加头部文本信息
        /// </summary>
        /// <param name="singleText"></param>
        private void addDescTextItem(string singleText)
        {
            // One description entry with a fixed font size of 20; it is added, flagged changed and
            // committed at once, so callers clear DescTextList first when they want it replaced.
            sglDynValueItem cost = new sglDynValueItem();
            cost.ComponentType = typeof(Component_sglDynValueItem);
            cost.singleText = singleText;
            cost.fontSize = 20;
            Props.DescTextList.Add(cost);
            Props.DescTextList.SetChangedData(cost);
            CommitProps();
        }

        private void addItem(string skillID, JsonData skillJson)
        {
            //重新写值
            PropItem item = new PropItem();
            // The count is taken before the add, so id is this item's index in CotentList,
            // captured by the closure.
            int id = Props.CotentList.Count;
            // The item size follows the grid cell size set in initSizeAndPosition, so the layout
            // must run first.
            item.width = scrollGridGroup.cellSize.x;
            item.height = scrollGridGroup.cellSize.y;
            item.itemId = skillID;
            item.isProps = true;
            item.ComponentType = typeof(Component_PropItem);
            item.buttonImgColor = new Color(255, 255, 255, 255);
            // isSelectedColor also stores the selection state: all-zero means unselected, and the
            // closure tests its r and a channels.
            item.isSelectedColor = new Color(0, 0, 0, 0);
            item.buttonText = "";
            item.num = "";
            // The display name and icon come from the skill JSON's showName and picUrl fields.
            item.desc = JsonRelatedManager.Inst.getAStringBySkills(skillID, skillJson["showName"].ToString());
            item.buttonImg = skillJson["picUrl"].ToString();

            // The click handler closes over item, skillID, skillJson and id, so each grid cell
            // toggles its own entry.
            item.buttonAction = () =>
            {
                //播放打开弹入音乐
                AudioManager.Inst.playAudio("MAINB3");
                #region 主干
                string curState = null;
                // An r of zero means this item was unselected, so this click selects it.
                if (item.isSelectedColor.r == 0)
                {
                    BDebug.Log("skill addItem  " + selectedList.Count.ToString());
                    // Single selection: the item matching the first selected ID that is still
                    // marked is cleared, and that ID is removed before this one is added; if no
                    // marked match is found, the old ID stays in the list.
                    if (selectedList.Count >= 1)
                    {
                        BDebug.Log("skill addItem2  " + selectedList.Count.ToString());
                        string oldItemId = selectedList[0];
                        for (int q = 0; q < Props.CotentList.Count; q++)
                        {
                            if (Props.CotentList.Get(q).itemId.CompareTo(oldItemId) == 0 &&
                                Props.CotentList.Get(q).isSelectedColor.a != 0
                                )
                            {
                                BDebug.Log("skill addItem3  " + q.ToString());
                                Props.CotentList.Get(q).isSelectedColor = new Color(0, 0, 0, 0);
                                Props.CotentList.SetChangedData(Props.CotentList.Get(q));
                                selectedList.RemoveAt(0);
                                break;
                            }
                        }
                    }

                    // Marking the item and then adding its ID keeps the colour and selectedList in
                    // step.
                    item.isSelectedColor = new Color(255, 255, 255, 255);
                    Props.CotentList.SetChangedData(item);
                    selectedList.Add(skillID);
                    CommitProps();
                }
                else
                {
                    BDebug.Log("isSelectedColor22   " + Props.CotentList.Get(id).desc);
                    // Deselecting also hides both buttons, since nothing is left to use or sell.
                    item.isSelectedColor = new Color(0, 0, 0, 0);
                    Props.CotentList.SetChangedData(item);
                    CommitProps();
                    selectedList.Remove(skillID);
                    userOrBuyButtonRect.gameObject.SetActive(false);
                    saleButtonRect.gameObject.SetActive(false);
                }

                //显示描述
                Props.DescTextList.Clear();
                // On both select and deselect, the description is replaced by this skill's
                // showDesc.
                CommitProps();
                addDescTextItem(JsonRelatedManager.Inst.getAStringBySkills(skillID, skillJson["showDesc"].ToString()));

                //判断是否显示用的按钮
                curState = userInfo.getValue("signState").singleResult;
                // Use button visibility is decided only in story or seal state; in the hall it
                // keeps the hidden state set on load or on deselect.
                if (curState.CompareTo("InStory") == 0 || curState.CompareTo("InSeal") == 0)
                {
                    List<string> condition1 = JsonMapper.ToObject<List<string>>(skillJson["useInclude"].ToJson());
                    List<string> condition2 = JsonMapper.ToObject<List<string>>(skillJson["usePreAtkInclude"].ToJson());
                    List<string> condition3 = JsonMapper.ToObject<List<string>>(skillJson["usePostAtkInclude"].ToJson());
                    // The non-short-circuit | evaluates all three condition lists; the button
                    // shows when something is selected and any one list holds a true condition.
                    if (selectedList.Count > 0 && (checkConditions(condition1) | checkConditions(condition2) | checkConditions(condition3)))
                    {
                        userOrBuyButtonRect.gameObject.SetActive(true);
                    }
                    else
                    {
                        userOrBuyButtonRect.gameObject.SetActive(false);
                    }
                }
                #endregion
                return;
            };

            // The item is registered only after the closure is set, so the committed item carries
            // its handler.
            Props.CotentList.Add(item);
            Props.CotentList.SetChangedData(item);
            CommitProps();
        }

        /// <summary>
        /// 关闭面板
        /// </summary>
        [ButtonOnclickAttribute("closeButton", true)]
        private void closeButtonOnClick()
        {
            AudioManager.Inst.playAudio("ClOSE1");
            Close();
        }

        [ButtonOnclickAttribute("userOrBuyButton", true)]
        private void userOrBuyButtonOnClick()
        {
            UnityEngine.Debug.Log("使用  skill userOrBuyButtonOnClick");
            // Only story and seal states act; in any other state the click only logs.
            string curState = userInfo.getValue("signState").singleResult;
            //在故事环境中使用
            if(curState .CompareTo("InStory")==0 || curState.CompareTo("InSeal") == 0)
            {
                // All rules come from the first selected skill; the button is shown only while
                // selectedList is non-empty, so selectedList[0] exists here.
                willShowDynDesc = new List<string>();
                JsonData skillJsonData = JsonRelatedManager.Inst.getSkillConfFileSkillsJson(selectedList[0]);
                List<string> condition1 = JsonMapper.ToObject<List<string>>(skillJsonData["useInclude"].ToJson());
                #region 创建决议规则
                // useEffect and useAddDyc are index-aligned with useInclude: entry i holds the
                // effects and descriptions for condition i.
                List<List<string>> effectList1 = JsonMapper.ToObject<List<List<string>>>(skillJsonData["useEffect"].ToJson());
                List<List<string>> dycDescList1 = JsonMapper.ToObject<List<List<string>>>(skillJsonData["useAddDyc"].ToJson());
                #endregion
                #region 预攻击
                List<string> condition2 = JsonMapper.ToObject<List<string>>(skillJsonData["usePreAtkInclude"].ToJson());
                List<List<string>> effectList2 = JsonMapper.ToObject<List<List<string>>>(skillJsonData["usePreAtkEffect"].ToJson());
                List<List<string>> dycDescList2 = JsonMapper.ToObject<List<List<string>>>(skillJsonData["usePreAtkAddDyc"].ToJson());
                // usePreAtkInclude, usePreAtkEffect, usePreAtkAddDyc and usePreAtkRound are
                // index-aligned. The round value of entry i chooses which EventManager round lists
                // receive that entry, and values other than 1, 2 or 3 are skipped. For example,
                // rounds [2, 1] send entry 0 to the round-2 lists and entry 1 to the round-1
                // lists.
                List<string> preAtkRoundList = JsonMapper.ToObject<List<string>>(skillJsonData["usePreAtkRound"].ToJson());
                for (int i = 0; i < preAtkRoundList.Count; i++)
                {
                    //添加
                    if (preAtkRoundList[i].CompareTo("1") == 0)
                    {
                        EventManager.Inst.preAtkConRod1.Add(condition2[i]);
                        EventManager.Inst.preAtkEftRod1.Add(effectList2[i]);
                        List<string> sub = new List<string>();
                        int count = dycDescList2[i].Count;
                        for (int q = 0; q < count; q++)
                        {
                            // Non-blank entries get a #R{time} prefix and the skill's text, then
                            // pass through translateVarStringToString; blank or space-only entries
                            // are kept unchanged, so positions stay aligned with the effects.
                            if (dycDescList2[i][q].Replace(" ", "").CompareTo("") != 0)
                            {
                                sub.Add(VarStringToString.translateVarStringToString("#R{" + getCurDateFromatString() + "}   " + JsonRelatedManager.Inst.getAStringBySkills(selectedList[0], dycDescList2[i][q])));
                            }
                            else
                            {
                                sub.Add(dycDescList2[i][q]);
                            }

                        }
                        // Descriptions are formatted now, so the timestamp records when the skill
                        // was used, not when the round fires.
                        EventManager.Inst.preAtkDycRod1.Add(sub);
                    }
                    else if (preAtkRoundList[i].CompareTo("2") == 0)
                    {
                        EventManager.Inst.preAtkConRod2.Add(condition2[i]);
                        EventManager.Inst.preAtkEftRod2.Add(effectList2[i]);
                        List<string> sub = new List<string>();
                        int count = dycDescList2[i].Count;
                        for (int q = 0; q < count; q++)
                        {
                            if (dycDescList2[i][q].Replace(" ", "").CompareTo("") != 0)
                            {
                                sub.Add(VarStringToString.translateVarStringToString("#R{" + getCurDateFromatString() + "}   " + JsonRelatedManager.Inst.getAStringBySkills(selectedList[0], dycDescList2[i][q])));
                            }
                            else
                            {
                                sub.Add( dycDescList2[i][q]);
                            }

                        }
                        EventManager.Inst.preAtkDycRod2.Add(sub);
                    }
                    else if (preAtkRoundList[i].CompareTo("3") == 0)
                    {
                        EventManager.Inst.preAtkConRod3.Add(condition2[i]);
                        EventManager.Inst.preAtkEftRod3.Add(effectList2[i]);
                        List<string> sub = new List<string>();
                        int count = dycDescList2[i].Count;
                        for (int q = 0; q < count; q++)
                        {
                            if (dycDescList2[i][q].Replace(" ", "").CompareTo("") != 0)
                            {
                                sub.Add(VarStringToString.translateVarStringToString("#R{" + getCurDateFromatString() + "}   " + JsonRelatedManager.Inst.getAStringBySkills(selectedList[0], dycDescList2[i][q])));
                            }
                            else
                            {
                                sub.Add( dycDescList2[i][q]);
                            }

                        }
                        EventManager.Inst.preAtkDycRod3.Add(sub);
                    }
                }
                #endregion
                #region 后攻击
                List<string> condition3 = JsonMapper.ToObject<List<string>>(skillJsonData["usePostAtkInclude"].ToJson());
                List<List<string>> effectList3 = JsonMapper.ToObject<List<List<string>>>(skillJsonData["usePostAtkEffect"].ToJson());
                List<List<string>> dycDescList3 = JsonMapper.ToObject<List<List<string>>>(skillJsonData["usePostAtkAddDyc"].ToJson());
                // Post-attack rules follow the same index-aligned layout and round routing as the
                // pre-attack rules.
                List<string> postAtkRoundList = JsonMapper.ToObject<List<string>>(skillJsonData["usePostAtkRound"].ToJson());
                for (int i = 0; i < postAtkRoundList.Count; i++)
                {
                    //添加
                    if (postAtkRoundList[i].CompareTo("1") == 0)
                    {
                        EventManager.Inst.postAtkConRod1.Add(condition3[i]);
                        EventManager.Inst.postAtkEftRod1.Add(effectList3[i]);
                        List<string> sub = new List<string>();
                        int count = dycDescList3[i].Count;
                        for (int q = 0; q < count; q++)
                        {
                            if (dycDescList3[i][q].Replace(" ", "").CompareTo("") != 0)
                            {
                                sub.Add(VarStringToString.translateVarStringToString("#R{" + getCurDateFromatString() + "}   " + JsonRelatedManager.Inst.getAStringBySkills(selectedList[0], dycDescList3[i][q])));
                            }
                            else
                            {
                                sub.Add( dycDescList3[i][q]);
                            }

                        }
                        EventManager.Inst.postAtkDycRod1.Add(sub);
                    }
                    else if (postAtkRoundList[i].CompareTo("2") == 0)
                    {
                        EventManager.Inst.postAtkConRod2.Add(condition3[i]);
                        EventManager.Inst.postAtkEftRod2.Add(effectList3[i]);
                        List<string> sub = new List<string>();
                        int count = dycDescList3[i].Count;
                        for (int q = 0; q < count; q++)
                        {
                            if (dycDescList3[i][q].Replace(" ", "").CompareTo("") != 0)
                            {
                                sub.Add(VarStringToString.translateVarStringToString("#R{" + getCurDateFromatString() + "}   " + JsonRelatedManager.Inst.getAStringBySkills(selectedList[0], dycDescList3[i][q])));
                            }
                            else
                            {
                                sub.Add( dycDescList3[i][q]);
                            }

                        }
                        EventManager.Inst.postAtkDycRod2.Add(sub);
                    }
                    else if (postAtkRoundList[i].CompareTo("3") == 0)
                    {
                        EventManager.Inst.postAtkConRod3.Add(condition3[i]);
                        EventManager.Inst.postAtkEftRod3.Add(effectList3[i]);
                        List<string> sub = new List<string>();
                        int count = dycDescList3[i].Count;
                        for (int q = 0; q < count; q++)
                        {
                            if (dycDescList3[i][q].Replace(" ", "").CompareTo("") != 0)
                            {
                                sub.Add(VarStringToString.translateVarStringToString("#R{" + getCurDateFromatString() + "}   " + JsonRelatedManager.Inst.getAStringBySkills(selectedList[0], dycDescList3[i][q])));
                            }
                            else
                            {
                                sub.Add( dycDescList3[i][q]);
                            }

                        }
                        EventManager.Inst.postAtkDycRod3.Add(sub);
                    }
                }
                #endregion
                // The immediate use effects run last, after all deferred rounds are queued, and
                // their matching descriptions collect in willShowDynDesc.
                executeEffect(condition1, effectList1, dycDescList1);
                //增加打印信息
                for (int i = 0; i < willShowDynDesc.Count; i++)
                {
                    // The descriptions are copied into the shared EventManager list for later
                    // display.
                    EventManager.Inst.willShowDynDesc.Add(willShowDynDesc[i]);
                }
                // Reloading rebuilds the grid from the current value data and resets the selection
                // and buttons.
                initUI();
            }
        }

        /// <summary>
        /// Returns true on the first condition that StringToLogic evaluates as true; an empty list
        /// gives false.
        /// </summary>
        private bool checkConditions(List<string> conditionList)
        {
            for(int i = 0; i < conditionList.Count; i++)
            {
                if (StringToLogic.getConResult(conditionList[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike checkConditions, every true condition fires: effect list i runs and description
        /// list i is formatted into willShowDynDesc, so both other lists must be at least as long
        /// as conditionList.
        /// </summary>
        private void executeEffect(List<string> conditionList, List<List<string>> effectListList, List<List<string>> dycDescListList)
        {
            for (int i = 0; i < conditionList.Count; i++)
            {
                if (StringToLogic.getConResult(conditionList[i]))
                {
                    StringToOperation.excuteEffectStringList(effectListList[i]);
                    // An empty description list adds nothing.
                    if (dycDescListList[i].Count != 0)
                    {
                        for(int q = 0; q < dycDescListList[i].Count; q++)
                        {
                            willShowDynDesc.Add(VarStringToString.translateVarStringToString("#R{" + getCurDateFromatString() + "}   " + JsonRelatedManager.Inst.getAStringBySkills(selectedList[0], dycDescListList[i][q])));
                        }
                    }
                }
            }
        }
    }

    
}
