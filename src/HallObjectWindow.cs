/*
 * Lists the player's props in a grid and lets one be selected, then used or sold according to
 * condition lists in each prop's JSON config, with the flow depending on userInfo's "signState".
 * Opening calls initUI, which sizes and places every child relative to the parent and then runs
 * initData. initData picks the prop id list for the state and adds one grid entry plus a
 * description line to Props. Each entry's click action clears the previously selected entry,
 * records the new id in selectedList and selectedSealId, and shows the use and sale buttons only
 * when that prop's conditions pass. The use and sale handlers then read the first selected id to
 * run effects or queue them on EventManager, and rebuild the window through initUI.
 */
using BDFramework.UFlux;
using BDFramework.Mgr;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using LitJson;
using System;

namespace DistortionMission
{
    /// <summary>
    /// Registers the window under its enum id together with the prefab it is built from;
    /// ObjectWindowState supplies the Props lists (CotentList for the grid, DescTextList for the
    /// text panel) and the button texts that CommitProps pushes to the view.
    /// </summary>
    [UI((int)WindowEnum.HallObjectWindow, "Prefabs/Window/Hall/PropsWindow")]
    public class HallObjectWindow : AWindow<ObjectWindowState>
    {
        /// <summary>
        /// Each RectTransform field is bound to the child found at the given path, and
        /// initSizeAndPosition resizes and anchors all of them every time the window opens.
        /// </summary>
        [TransformPath("bg")]
        private RectTransform bg;
        [TransformPath("ScrollView")]
        private RectTransform scrollRect;
        [TransformPath("descTextSW")]
        private RectTransform descText;
        [TransformPath("userOrBuyButton")]
        private RectTransform userOrBuyButtonRect;
        [TransformPath("saleButton")]
        private RectTransform saleButtonRect;
        [TransformPath("closeButton")]
        private RectTransform closeButton;
        /// <summary>
        /// The grid inside the scroll view's content gets its cell size from the scroll width, and
        /// addItem copies that cell size into every PropItem.
        /// </summary>
        [TransformPath("ScrollView/Viewport/Content")]
        private GridLayoutGroup scrollGridGroup;

        /// <summary>
        /// The three value stores are fetched lazily in initData and then reused; userInfo's
        /// "signState" is re-read on every click, so each handler follows the state current at that
        /// moment.
        /// </summary>
        private IValueData userInfo;
        private IValueData gameInfo;
        private IValueData storyInfo;

        /// <summary>
        /// Holds the ids of selected grid entries, with the first entry treated as the active prop;
        /// initData replaces it with an empty list on every rebuild.
        /// </summary>
        private List<string> selectedList;

        /// <summary>
        /// Collects the description lines produced by executeEffect or executeEffectWithoutTime;
        /// every handler assigns a fresh list before running effects, so lines never carry over
        /// between runs.
        /// </summary>
        private List<string> willShowDynDesc;
		/// <summary>
		/// Tracks the first selected id, but unlike selectedList it is not reset by initUI, so it
		/// still holds the last selection after a rebuild and serves as the fallback id in
		/// executeEffect.
		/// </summary>
		private string selectedSealId = "10009";


        public HallObjectWindow(string path) : base(path)
        {
        }

        public HallObjectWindow(Transform transform) : base(transform)
        {

        }
        /// <summary>
        /// Every open rebuilds layout and contents, so size changes of the parent and changes in
        /// the value stores are picked up each time.
        /// </summary>
        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);

            initUI();
           
           
        }

        public override void Init()
        {
            base.Init();

                    

        }

         /// <summary>
        /// 初始化UI
        /// </summary>
        private void initUI()
        {
            
            // Layout must run before data because addItem reads scrollGridGroup.cellSize, which
            // initSizeAndPosition sets from the scroll view width.
            initSizeAndPosition();
            initData(); 

        }

        /// <summary>
        /// 初始化大小和位置
        /// </summary>
        /// 
        private void initSizeAndPosition()
        {
            

            // The parent's rect drives every size below, so the window scales with whatever
            // container it is placed in.
            float fatherWidth = Transform.parent.GetComponent<RectTransform>().rect.width;
            float fatherHeight = Transform.parent.GetComponent<RectTransform>().rect.height;


            // The window becomes three fifths of the parent in each direction and is centered with
            // a z offset of -20; for example, a 1000 by 600 parent yields a 600 by 360 window.
            UiUtils.setSize(Transform.GetComponent<RectTransform>(), new Vector2(fatherWidth*3/5, fatherHeight*3/5));
            Transform.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            Transform.GetComponent<RectTransform>().anchorMax= new Vector2(0.5f, 0.5f);
            Transform.GetComponent<RectTransform>().anchoredPosition3D= new Vector3(0, 0, -20);
                    
                
            // The window's own rect is read only after the resize above, so the child sizes below
            // are fractions of the new size.
            float windowWidth = Transform.GetComponent<RectTransform>().rect.width;
            float windowHeight = Transform.GetComponent<RectTransform>().rect.height;

            UiUtils.setSize(bg, new Vector2(windowWidth,windowHeight));
            // The scroll view takes the left seven tenths of the width at full height, and the
            // description panel takes the remaining three tenths at two thirds height; with a 600
            // by 360 window that gives 420 by 360 and 180 by 240.
            UiUtils.setSize(scrollRect, new Vector2(windowWidth*7/10, windowHeight));
            UiUtils.setSize(descText, new Vector2(windowWidth*3/10, windowHeight*2/3));
            // Both sides of the close button use the window width, so it stays square; 600 wide
            // gives 50 by 50.
            UiUtils.setSize(closeButton, new Vector2(windowWidth*1/12, windowWidth*1/12));
            
            // Both buttons are one sixth of the width and one eighth of the height, for example
            // 100 by 45 in a 600 by 360 window.
            UiUtils.setSize(userOrBuyButtonRect, new Vector2(windowWidth*1/6, windowHeight*1/8));
            UiUtils.setSize(saleButtonRect, new Vector2(windowWidth*1/6, windowHeight*1/8));

            bg.anchorMin = new Vector2(0.5f, 0.5f);
            bg.anchorMax = new Vector2(0.5f, 0.5f);
            bg.anchoredPosition= new Vector2(0, 0); 

            scrollRect.anchorMin = new Vector2(0, 0.5f);
            scrollRect.anchorMax = new Vector2(0, 0.5f);
            // Anchored at the left middle and moved right by half its own width, so with the
            // 420-wide example the anchored position is 210.
            scrollRect.anchoredPosition = new Vector2(scrollRect.rect.width/2, 0); 
          
            

            descText.anchorMin = new Vector2(1, 1);
            descText.anchorMax = new Vector2(1, 1);
            // Anchored at the top-right corner and moved in by half its width and height, which
            // puts the panel in the right-hand column below the top edge.
            descText.anchoredPosition = new Vector2(-descText.rect.width/2, -descText.rect.height/2); 
            
            userOrBuyButtonRect.anchorMin = new Vector2(1, 1);
            userOrBuyButtonRect.anchorMax = new Vector2(1, 1);
            // Half of three tenths is three twentieths, so the x offset of -90 in the 600-wide
            // example lines the button up with the 180-wide description column; y puts it directly
            // under that panel, at -240 - 22.5 = -262.5.
            userOrBuyButtonRect.anchoredPosition = new Vector2(-windowWidth*3/20, -descText.rect.height-userOrBuyButtonRect.rect.height/2);
            
            saleButtonRect.anchorMin = new Vector2(1, 1);
            saleButtonRect.anchorMax = new Vector2(1, 1);
            // Moving down two button heights instead of one and a half leaves a gap of half a
            // button between the two; in the example the sale button sits at -240 - 90 = -330.
            saleButtonRect.anchoredPosition = new Vector2(-windowWidth*3/20, -descText.rect.height-userOrBuyButtonRect.rect.height*2);
            
            closeButton.anchorMin = new Vector2(1, 1);
            closeButton.anchorMax = new Vector2(1, 1);
            // From the top-right anchor the button is moved right by half its width and down by
            // half its height.
            closeButton.anchoredPosition = new Vector2(closeButton.rect.width/2, -closeButton.rect.height/2);
            
            // Five square cells of one fifth of the scroll width with zero spacing fill one row
            // exactly; 420 wide gives 84 by 84 cells.
            scrollGridGroup.cellSize= new Vector2(scrollRect.rect.width/5, scrollRect.rect.width/5);
            scrollGridGroup.spacing = new Vector2(0, 0);
            scrollGridGroup.constraintCount = 5;

            // Both buttons start hidden on every rebuild, and only an item click that passes the
            // condition checks shows them again.
            userOrBuyButtonRect.gameObject.SetActive(false);
            saleButtonRect.gameObject.SetActive(false);

            
            
            
     

        }


        /// <summary>
        /// 初始化数据
        /// </summary>
        private void initData()
        {
            // Each store is fetched only while its field is still null, so repeated opens reuse
            // the same references.
            if (this.userInfo == null)
            {
                userInfo = ValueManager.Inst.getValueDataField(ValueDataEnum.UserInfo);
            }

            if (this.gameInfo == null)
            {
                gameInfo = ValueManager.Inst.getValueDataField(ValueDataEnum.GameInfo);
            }

            if (this.storyInfo == null)
            {
                storyInfo = ValueManager.Inst.getValueDataField(ValueDataEnum.StoryInfo);
            }
            // signState chooses the id source and the description key; InHall reads the game
            // store, while InStory and InSeal read the story store.
            string signState= userInfo.getValue("signState").singleResult;
            BDebug.Log("HallObjectWindow  initData  " + signState);
            List<string> propsList = null;
            
            if (signState.CompareTo("InHall")== 0)
			{
                // In the hall the list comes from gameInfo's "props"; the description panel is
                // cleared and committed before the hall's intro line and button texts are set.
                propsList = gameInfo.getValue("props").multipleResult;
                Props.DescTextList.Clear();
                CommitProps();
                //提示说明
                addDescTextItem(JsonRelatedManager.Inst.getAStringByBasicConfig("000102"));
                //提示使用包含条件
                Props.userOrBuyButtonText=  JsonRelatedManager.Inst.getAStringByBasicConfig("000069");
                //提示出售按钮
                Props.saleButtonText=  JsonRelatedManager.Inst.getAStringByBasicConfig("000010");


                
            }
            else if (signState.CompareTo("InStory")== 0 || signState.CompareTo("InSeal")== 0)
			{
                BDebug.Log("HallObjectWindow  initData1  " + signState);

                // Story and seal share one branch and list storyInfo's "permProps"; only the
                // description key differs from the hall branch.
                propsList = storyInfo.getValue("permProps").multipleResult;
                BDebug.Log("HallObjectWindow  initData2     " + propsList.Count);
                

                Props.DescTextList.Clear();
                CommitProps();
                //提示说明
                addDescTextItem(JsonRelatedManager.Inst.getAStringByBasicConfig("000103"));
                //提示使用包含条件
                Props.userOrBuyButtonText=  JsonRelatedManager.Inst.getAStringByBasicConfig("000069");
                //提示出售按钮
                Props.saleButtonText=  JsonRelatedManager.Inst.getAStringByBasicConfig("000010");
            }
            // The selection and grid are cleared before items are added, so ids from the previous
            // open never stay selected; selectedSealId is left as it was.
            this.selectedList = new List<string>();
            Props.CotentList.Clear();
            CommitProps();
            //初始化窗口牌子
            for (int i = 0; i < propsList.Count; i++)
            {
                // Each id's config entry is looked up once here and captured by that item's click
                // action for later use.
                addItem(propsList[i],JsonRelatedManager.Inst.getPropsConfFilePropsJson(propsList[i]));
            }
            
        }


        /// <summary>
        /// 添加描述文本项
        /// </summary>
        /// <param name="singleText"></param>
        private void addDescTextItem(string singleText)
        {
            // Creates one single-line text entry with font size 20, appends it to the description
            // list, marks it changed and commits, so each call shows one more line immediately.
            sglDynValueItem descText = new sglDynValueItem();
            descText.ComponentType = typeof(Component_sglDynValueItem);
            descText.singleText = singleText;
            descText.fontSize = 20;
            Props.DescTextList.Add(descText);
            Props.DescTextList.SetChangedData(descText);
            CommitProps();
        }




        /// <summary>
        /// 添加牌子
        /// </summary>
        /// <param name="userPropsItem"></param>
        private void addItem(string propsId, JsonData userPropsItem)
        {
            // Builds one grid entry from the prop's config and attaches the click action that
            // handles selection, description and button visibility for that prop.
            PropItem item = new PropItem();
            // The current count is the index the new entry will take once it is added at the end,
            // so id later refers back to this entry in CotentList.
            int id = Props.CotentList.Count;

            item.width =scrollGridGroup.cellSize.x;
			item.height = scrollGridGroup.cellSize.y;
            item.itemId = propsId;
            item.isProps = true;
            item.ComponentType=  typeof(Component_PropItem);
			item.buttonImgColor = new Color(255, 255, 255, 255);
            // An all-zero isSelectedColor marks an entry as not selected; the click action tests
            // its r and a components to tell the two states apart.
            item.isSelectedColor = new Color(0, 0, 0, 0);
            item.buttonText = "";
            item.num = "";
            // The background texture path combines a fixed prefix with the config's "quality"
            // value; the name and image come from "showName" and "picUrl".
            item.bg = "Textures/props_"+ userPropsItem["quality"].ToString();
            item.desc = JsonRelatedManager.Inst.getAStringByProps(propsId, userPropsItem["showName"].ToString());
            item.buttonImg = userPropsItem["picUrl"].ToString();

            
            




            // The lambda captures item, propsId, userPropsItem and id, so every grid entry toggles
            // and describes its own prop.
            item.buttonAction = () =>
            {
                AudioManager.Inst.playAudio("MAINB3");

                // A red component of 0 means this entry is currently unselected, so this branch
                // selects it and the else branch deselects it.
                if (item.isSelectedColor.r == 0)
                {
                    // Selecting while another id is already listed first finds the entry holding
                    // that id with a nonzero alpha, clears its mark and drops the id, which keeps
                    // a single selection.
                    if (this.selectedList.Count >= 1)
                    {
                        var itemId = this.selectedList[0];
                        for (int i = 0; i < Props.CotentList.Count; i++)
                        {
                            
                            if (Props.CotentList.Get(i).itemId.CompareTo(itemId) == 0 && Props.CotentList.Get(i).isSelectedColor.a != 0)
                            {
                                Props.CotentList.Get(i).isSelectedColor = new Color(0, 0, 0, 0);
                                Props.CotentList.SetChangedData(Props.CotentList.Get(i));
                                this.selectedList.RemoveAt(0);
                                break;
                            }


                        }
                    }
                    // The new entry is marked, its id appended, and selectedSealId follows the
                    // first listed id, which after the removal above is normally this prop.
                    item.isSelectedColor = new Color(255, 255, 255, 255);
                    Props.CotentList.SetChangedData(item);
                    this.selectedList.Add(propsId);
                    this.selectedSealId = this.selectedList[0];
                    CommitProps();

                }
                else
                {

                    // id is this entry's index in CotentList, recorded when addItem ran.
                    BDebug.Log("isSelectedColor22   "+ Props.CotentList.Get(id).desc);
                    item.isSelectedColor = new Color(0, 0, 0, 0);
                    Props.CotentList.SetChangedData(item);
                    CommitProps();
                    // Deselecting hides both buttons. The code below shows them again only while
                    // an item is selected.
                    this.selectedList.Remove(propsId);
                
            
                    userOrBuyButtonRect.gameObject.SetActive(false);
                    saleButtonRect.gameObject.SetActive(false);
                }

                

                // Whether selecting or deselecting, the description panel is cleared and then
                // shows this prop's "showDesc" text.
                Props.DescTextList.Clear();
                CommitProps();
                addDescTextItem(JsonRelatedManager.Inst.getAStringByProps(propsId, userPropsItem["showDesc"].ToString()));

                // State is read at click time, so the button rules follow the current signState
                // rather than the one seen when the grid was built.
                string signState= userInfo.getValue("signState").singleResult;
                BDebug.Log("ObjectAddItem    "+ propsId + "   "+ signState);
                if (signState.CompareTo("InHall")==0)
                {
                    // In the hall the use button depends on "useInclude" and the sale button on
                    // "saleInclude", each requiring a selection and at least one passing
                    // condition.
                    List<string> useInclude = JsonMapper.ToObject<List<string>>(userPropsItem["useInclude"].ToJson());
                    List<string> saleInclude = JsonMapper.ToObject<List<string>>(userPropsItem["saleInclude"].ToJson());
                    BDebug.Log("ObjectAddItem2   "+ userPropsItem["useInclude"].ToJson());
                    
                    
                    
                    
                    
                    
                    
                    if (this.selectedList.Count > 0 && checkConditions(useInclude))
                    {
                        
                        userOrBuyButtonRect.gameObject.SetActive(true);
                        
                    }
                    else
                    {
                        
                        userOrBuyButtonRect.gameObject.SetActive(false);
                    }

                    if (this.selectedList.Count > 0 && checkConditions(saleInclude))
                    {
                        
                        saleButtonRect.gameObject.SetActive(true);
                    }
                    else
                    {
                        
                        saleButtonRect.gameObject.SetActive(false);
                    }
        
                }
                else if(signState.CompareTo("InStory")==0)
                {
                    List<string> useInclude = JsonMapper.ToObject<List<string>>(userPropsItem["useInclude"].ToJson());
                    List<string> usePreAtkInclude = JsonMapper.ToObject<List<string>>(userPropsItem["usePreAtkInclude"].ToJson());
                    List<string> usePostAtkInclude = JsonMapper.ToObject<List<string>>(userPropsItem["usePostAtkInclude"].ToJson());
                    // In story the use button shows when any of the direct, pre-attack or
                    // post-attack condition lists has a passing entry; the non-short-circuit |
                    // evaluates all three lists every time.
                    if (this.selectedList.Count > 0 && (checkConditions(useInclude)| checkConditions(usePreAtkInclude)| checkConditions(usePostAtkInclude)))
                    {
                        
                        userOrBuyButtonRect.gameObject.SetActive(true);
                        
                    }
                    else
                    {
                        
                        userOrBuyButtonRect.gameObject.SetActive(false);
                    }
                    // Selling is only offered in the hall, so the sale button is hidden in story
                    // and seal regardless of conditions.
                    saleButtonRect.gameObject.SetActive(false);


                }
                else if (signState.CompareTo("InSeal")==0)
                {
                    // In seal only the direct "useInclude" list decides whether the use button
                    // appears.
                    List<string> useInclude = JsonMapper.ToObject<List<string>>(userPropsItem["useInclude"].ToJson());
                    if (this.selectedList.Count > 0 && checkConditions(useInclude))
                    {
                        userOrBuyButtonRect.gameObject.SetActive(true);
                    }
                    else
                    {
                        
                        userOrBuyButtonRect.gameObject.SetActive(false);
                    }
                    saleButtonRect.gameObject.SetActive(false);

                }

                
                
                
                
            };

            // The entry is appended, marked changed and committed, which adds one cell to the grid
            // per call.
            Props.CotentList.Add(item);
            Props.CotentList.SetChangedData(item);
            CommitProps();
        }
        /// <summary>
        /// 检验条件
        /// </summary>
        /// <param name="conditionList"></param>
        /// <returns></returns>
        private bool checkConditions(List<string> conditionList)
        {

            // Returns true at the first condition string that evaluates true; an empty list
            // returns false, so a prop with no conditions never shows the button that depends on
            // it.
            for (int i = 0; i < conditionList.Count; i++)
            {
                BDebug.Log("checkConditions   "+conditionList[i]);
                if (StringToLogic.getConResult(conditionList[i]))
                {
                    BDebug.Log("checkConditions2   " + conditionList[i]);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 逻辑字符串转换
        /// </summary>
        /// <param name="conditionList"></param>
        /// <param name="effectListList"></param>
        private void executeEffect(List<string> conditionList, List<List<string>> effectListList, List<List<string>> dycDescListList)
        {
            // Runs the effect list at each index whose condition passes and adds that index's
            // description lines to willShowDynDesc, each prefixed with a timestamp and passed
            // through translateVarStringToString; the three lists are index-aligned, so
            // effectListList and dycDescListList need at least as many entries as conditionList.
            for (int i = 0; i < conditionList.Count; i++)
            {
                if (StringToLogic.getConResult(conditionList[i]))
                {
                    StringToOperation.excuteEffectStringList(effectListList[i]);
                    if (dycDescListList[i].Count != 0)
                    {
                        for (int k = 0; k < dycDescListList[i].Count; k++)
                        {
                            // An empty selection falls back to selectedSealId, which lets the seal
                            // confirmation callback resolve text after initUI has emptied
                            // selectedList.
                            if (selectedList.Count == 0)
                            {
                                // The timestamp from getCurDateFromatString is wrapped as #R{...}
                                // plus three spaces and placed in front of the prop's text before
                                // translation.
                                willShowDynDesc.Add(VarStringToString.translateVarStringToString("#R{" + getCurDateFromatString() + "}   " + JsonRelatedManager.Inst.getAStringByProps(selectedSealId, dycDescListList[i][k])));
                            }
                            else
                            {
                                willShowDynDesc.Add(VarStringToString.translateVarStringToString("#R{" + getCurDateFromatString() + "}   " + JsonRelatedManager.Inst.getAStringByProps(selectedList[0], dycDescListList[i][k])));
                            }
                        }


                    }




                }
            }
        }

        /// <summary>
        /// 无时间戳
        /// </summary>
        private void executeEffectWithoutTime(List<string> conditionList, List<List<string>> effectListList, List<List<string>> dycDescListList)
        {
            // Same condition, effect and description pairing as executeEffect, but lines are added
            // untranslated and without a timestamp, and the prop text is looked up with
            // selectedList[0], so a selection must exist.
            for (int i = 0; i < conditionList.Count; i++)
            {
                if (StringToLogic.getConResult(conditionList[i]))
                {
                    StringToOperation.excuteEffectStringList(effectListList[i]);
                    if (dycDescListList[i].Count != 0)
                    {
                        for (int k = 0; k < dycDescListList[i].Count; k++)
                        {
                            BDebug.Log("executeEffectWithoutTime   " + JsonRelatedManager.Inst.getAStringByProps(this.selectedList[0], dycDescListList[i][k]));
                            willShowDynDesc.Add(JsonRelatedManager.Inst.getAStringByProps(this.selectedList[0], dycDescListList[i][k]));
                        }


                    }




                }
            }
        }

        


        /// <summary>
        /// 动态文本
        /// </summary>
        /// <returns></returns>
        private string getCurDateFromatString()
        {
            DateTime now = DateTime.Now;
            int hour = now.Hour;
            int min = now.Minute;
            int sec = now.Second;
            int year = now.Year;
            int mon = now.Month;
            int day = now.Day;
            // The format is time first, then date. Each field is zero-padded, giving hh:mm:ss,
            // then a four-digit year, then two-digit month and day. All fields come from one
            // reading of the clock.
            return string.Format("{0:D2}:{1:D2}:{2:D2} {3:D4}/{4:D2}/{5:D2}", hour, min, sec,year,mon,day);
        }


         /// <summary>
         /// Closing from seal puts signState back to InStory first; the other states are left
         /// unchanged.
         /// </summary>
         [ButtonOnclick("closeButton", true)]
        private void closeButtonOnClick()
        {
			AudioManager.Inst.playAudio("ClOSE1");
			if (this.userInfo.getValue("signState").singleResult.CompareTo("InSeal")== 0) {
				this.userInfo.setValue ("signState", "InStory");
			}




            Close();


        }

       /// <summary>
       /// Uses the first selected prop according to signState: in the hall it runs the effects at
       /// once and shows the report, in story it queues round-based attack entries and runs direct
       /// effects, and in seal it waits for confirmation; every path then rebuilds the window.
       /// </summary>
       [ButtonOnclick("userOrBuyButton", true)]
        private void userOrBuyButtonOnClick()
        {
            Debug.Log("使用");
			AudioManager.Inst.playAudio("MAINB1");
            string signState=userInfo.getValue("signState").singleResult;
			BDebug.Log("userOrBuyButton1   "+ signState);
            if (signState.CompareTo("InHall")==0)
            {
                willShowDynDesc = new List<string>();
                // selectedList[0] is the selected prop; the button is only shown while
                // selectedList has an entry.
                JsonData userProps=  JsonRelatedManager.Inst.getPropsConfFilePropsJson(this.selectedList[0]);

                                        
                List<string> useInclude =JsonMapper.ToObject<List<string>>(userProps["useInclude"].ToJson());
                List<List<string>> useEffect=  JsonMapper.ToObject<List<List<string>>>(userProps["useEffect"].ToJson());
                List<List<string>> useAddDyc=  JsonMapper.ToObject<List<List<string>>>(userProps["useAddDyc"].ToJson());
                //逻辑检查并执行
                executeEffectWithoutTime(useInclude, useEffect, useAddDyc);
                // The description lines are joined with no separator and sent to the general
                // dialog with 0 through UIInvokeUtil with a 1.0f delay argument.
                string dynamicReportString = "";
                for (int i = 0; i < willShowDynDesc.Count; i++)
                {
                    dynamicReportString += willShowDynDesc[i];
                }
                //动态文本最后显示
                UnityUtils.UIInvokeUtil(()=> UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage(dynamicReportString,0)),1.0f);
				
				BDebug.Log("userOrBuyButton2   "+ signState);


            }
            else if (signState.CompareTo("InStory")== 0)
            {
                
                willShowDynDesc = new List<string>();
                // In story the direct effects run now, while the pre-attack and post-attack
                // entries are stored on EventManager for later rounds.
                JsonData userProps=  JsonRelatedManager.Inst.getPropsConfFilePropsJson(this.selectedList[0]);

                
                List<string> useInclude =JsonMapper.ToObject<List<string>>(userProps["useInclude"].ToJson());
                List<List<string>> useEffect=  JsonMapper.ToObject<List<List<string>>>(userProps["useEffect"].ToJson());
                List<List<string>> useAddDyc=  JsonMapper.ToObject<List<List<string>>>(userProps["useAddDyc"].ToJson());
                
                
                // The four pre-attack lists are index-aligned; entry i of the round list decides
                // which round's condition, effect and description lists receive entry i of the
                // others.
                List<string> usePreAtkInclude =JsonMapper.ToObject<List<string>>(userProps["usePreAtkInclude"].ToJson());
                List<List<string>> usePreAtkEffect=  JsonMapper.ToObject<List<List<string>>>(userProps["usePreAtkEffect"].ToJson());
                List<List<string>> usePreAtkAddDyc=  JsonMapper.ToObject<List<List<string>>>(userProps["usePreAtkAddDyc"].ToJson());
                List<string> usePreAtkRound =JsonMapper.ToObject<List<string>>(userProps["usePreAtkRound"].ToJson());

                // Round values "1", "2" and "3" go to the matching EventManager lists, and any
                // other value skips that index.
                for (int i = 0; i < usePreAtkRound.Count; i++)
                {
                    if (usePreAtkRound[i].CompareTo("1") == 0)
                    {
                        EventManager.Inst.preAtkConRod1.Add(usePreAtkInclude[i]);
                        EventManager.Inst.preAtkEftRod1.Add( usePreAtkEffect[i]);
                        List<string> preAtkDycTextListRod1 = new List<string>();
                        int num = usePreAtkAddDyc[i].Count;
                        for (int j = 0; j < num; j++)
                        {
                            
                            // A description that is empty once spaces are removed, such as "  ",
                            // is stored as is, while any other text gets the timestamp prefix and
                            // translation, so positions stay aligned with the effects.
                            if (usePreAtkAddDyc[i][j].Replace(" ", "").CompareTo("") != 0)
                            {
                                preAtkDycTextListRod1.Add(VarStringToString.translateVarStringToString("#R{" + getCurDateFromatString() + "}   " + JsonRelatedManager.Inst.getAStringByProps(this.selectedList[0], usePreAtkAddDyc[i][j])));
                            }
                            else
                            {
                                    preAtkDycTextListRod1.Add( usePreAtkAddDyc[i][j]);
                            }
                            
                        }
                        EventManager.Inst.preAtkDycRod1.Add(preAtkDycTextListRod1);
                    }
                    else if (usePreAtkRound[i].CompareTo("2") == 0)
                    {
                        EventManager.Inst.preAtkConRod2.Add(usePreAtkInclude[i]);
                        EventManager.Inst.preAtkEftRod2.Add( usePreAtkEffect[i]);
                        List<string> preAtkDycTextListRod2 = new List<string>();
                        int num = usePreAtkAddDyc[i].Count;
                        for (int j = 0; j < num; j++)
                        {
                            if (usePreAtkAddDyc[i][j].Replace(" ", "").CompareTo("") != 0)
                            {
                                preAtkDycTextListRod2.Add(VarStringToString.translateVarStringToString("#R{" + getCurDateFromatString() + "}   " + JsonRelatedManager.Inst.getAStringByProps(this.selectedList[0], usePreAtkAddDyc[i][j])));
                            }
                            else
                            {
                                    preAtkDycTextListRod2.Add( usePreAtkAddDyc[i][j]);
                            }
                            
                        }
                        EventManager.Inst.preAtkDycRod2.Add(preAtkDycTextListRod2);

                    }
                    else if (usePreAtkRound[i].CompareTo("3") == 0)
                    {
                        EventManager.Inst.preAtkConRod3.Add(usePreAtkInclude[i]);
                        EventManager.Inst.preAtkEftRod3.Add( usePreAtkEffect[i]);
                        List<string> preAtkDycTextListRod3 = new List<string>();
                        int num = usePreAtkAddDyc[i].Count;
                        for (int j = 0; j < num; j++)
                        {
                            if (usePreAtkAddDyc[i][j].Replace(" ", "").CompareTo("") != 0)
                            {
                                preAtkDycTextListRod3.Add(VarStringToString.translateVarStringToString("#R{" + getCurDateFromatString() + "}   " + JsonRelatedManager.Inst.getAStringByProps(this.selectedList[0], usePreAtkAddDyc[i][j])));
                            }
                            else
                            {
                                    preAtkDycTextListRod3.Add( usePreAtkAddDyc[i][j]);
                            }
                            
                        }
                        EventManager.Inst.preAtkDycRod3.Add(preAtkDycTextListRod3);

                    }


                }


                // The post-attack lists follow the same index alignment and round dispatch as the
                // pre-attack ones above.
                List<string> usePostAtkInclude =JsonMapper.ToObject<List<string>>(userProps["usePostAtkInclude"].ToJson());
                List<List<string>> usePostAtkEffect=  JsonMapper.ToObject<List<List<string>>>(userProps["usePostAtkEffect"].ToJson());
                List<List<string>> usePostAtkAddDyc=  JsonMapper.ToObject<List<List<string>>>(userProps["usePostAtkAddDyc"].ToJson());
                List<string> usePostAtkRound =JsonMapper.ToObject<List<string>>(userProps["usePostAtkRound"].ToJson());

                for (int i = 0; i < usePostAtkRound.Count; i++)
                {
                    if (usePostAtkRound[i].CompareTo("1") == 0)
                    {
                        EventManager.Inst.postAtkConRod1.Add(usePostAtkInclude[i]);
                        EventManager.Inst.postAtkEftRod1.Add( usePostAtkEffect[i]);
                        List<string> postAtkDycTextListRod1 = new List<string>();
                        int num = usePostAtkAddDyc[i].Count;
                        for (int j = 0; j < num; j++)
                        {
                            
                            if (usePostAtkAddDyc[i][j].Replace(" ", "").CompareTo("") != 0)
                            {
                                postAtkDycTextListRod1.Add(VarStringToString.translateVarStringToString("#R{" + getCurDateFromatString() + "}   " + JsonRelatedManager.Inst.getAStringByProps(this.selectedList[0], usePostAtkAddDyc[i][j])));
                            }
                            else
                            {
                                    postAtkDycTextListRod1.Add( usePostAtkAddDyc[i][j]);
                            }
                            
                        }
                        EventManager.Inst.postAtkDycRod1.Add(postAtkDycTextListRod1);
                    }
                    else if (usePostAtkRound[i].CompareTo("2") == 0)
                    {
                        EventManager.Inst.postAtkConRod2.Add(usePostAtkInclude[i]);
                        EventManager.Inst.postAtkEftRod2.Add( usePostAtkEffect[i]);
                        List<string> postAtkDycTextListRod2 = new List<string>();
                        int num = usePostAtkAddDyc[i].Count;
                        for (int j = 0; j < num; j++)
                        {
                            if (usePostAtkAddDyc[i][j].Replace(" ", "").CompareTo("") != 0)
                            {
                                postAtkDycTextListRod2.Add(VarStringToString.translateVarStringToString("#R{" + getCurDateFromatString() + "}   " + JsonRelatedManager.Inst.getAStringByProps(this.selectedList[0], usePostAtkAddDyc[i][j])));
                            }
                            else
                            {
                                    postAtkDycTextListRod2.Add( usePostAtkAddDyc[i][j]);
                            }
                            
                        }
                        EventManager.Inst.postAtkDycRod2.Add(postAtkDycTextListRod2);

                    }
                    else if (usePostAtkRound[i].CompareTo("3") == 0)
                    {
                        EventManager.Inst.postAtkConRod3.Add(usePostAtkInclude[i]);
                        EventManager.Inst.postAtkEftRod3.Add( usePostAtkEffect[i]);
                        List<string> postAtkDycTextListRod3 = new List<string>();
                        int num = usePostAtkAddDyc[i].Count;
                        for (int j = 0; j < num; j++)
                        {
                            if (usePostAtkAddDyc[i][j].Replace(" ", "").CompareTo("") != 0)
                            {
                                postAtkDycTextListRod3.Add(VarStringToString.translateVarStringToString("#R{" + getCurDateFromatString() + "}   " + JsonRelatedManager.Inst.getAStringByProps(this.selectedList[0], usePostAtkAddDyc[i][j])));
                            }
                            else
                            {
                                    postAtkDycTextListRod3.Add( usePostAtkAddDyc[i][j]);
                            }
                            
                        }
                        EventManager.Inst.postAtkDycRod3.Add(postAtkDycTextListRod3);

                    }


                }



                //逻辑检查并执行
                executeEffect(useInclude, useEffect, useAddDyc);
                // The story branch does not show a dialog; its timestamped lines are appended to
                // EventManager.willShowDynDesc.
                for (int i = 0; i < willShowDynDesc.Count; i++)
                {
                    EventManager.Inst.willShowDynDesc.Add(willShowDynDesc[i]);
                }

				
				BDebug.Log("userOrBuyButton3   "+ signState);


                

            }
            //Sign state is  InSeal
            else if (signState.CompareTo("InSeal")== 0)
            {
                // In seal nothing runs until the player confirms the dialog; the callback then
                // applies the seal prop's direct effects, restores signState to InStory and closes
                // the window.
                UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage(JsonRelatedManager.Inst.getAStringByBasicConfig("000071"), 1, () =>
                {

                    BDebug.Log("InSeal   " + this.selectedList.Count.ToString());


                    // The callback reads selectedSealId instead of selectedList, because the
                    // initUI call below replaces selectedList with an empty list as soon as this
                    // handler returns.
                    JsonData userProps=  JsonRelatedManager.Inst.getPropsConfFilePropsJson(this.selectedSealId);

                
                    List<string> useInclude =JsonMapper.ToObject<List<string>>(userProps["useInclude"].ToJson());
                    List<List<string>> useEffect=  JsonMapper.ToObject<List<List<string>>>(userProps["useEffect"].ToJson());
                    List<List<string>> useAddDyc=  JsonMapper.ToObject<List<List<string>>>(userProps["useAddDyc"].ToJson());

                    willShowDynDesc = new List<string>();
                    executeEffect(useInclude, useEffect, useAddDyc);
                
                    for (int i = 0; i < willShowDynDesc.Count; i++)
                    {
                        EventManager.Inst.willShowDynDesc.Add(willShowDynDesc[i]);
                    }

					

                    // Returning to InStory before Close means later opens take the story branch in
                    // initData.
                    userInfo.setValue("signState", "InStory");

                    Close();

                    
                    


                }));

            }
                



			// Every branch ends by rebuilding the grid and description, clearing the selection and
			// hiding both buttons.
			initUI();




       
         }


       /// <summary>
       /// Asks for confirmation first; the callback sells only in the hall, running "saleInclude"
       /// effects and reporting the joined lines, and rebuilds the window in every state.
       /// </summary>
       [ButtonOnclick("saleButton", true)]
        private void saleButtonOnClick()
        {

			AudioManager.Inst.playAudio("MAINB1");
            UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage(JsonRelatedManager.Inst.getAStringByBasicConfig("000012"),1, () =>
            {
                string signState=userInfo.getValue("signState").singleResult;
                BDebug.Log("saleButtonOnClick    "+ signState);
                if (signState.CompareTo("InHall")==0)
                {
                    willShowDynDesc = new List<string>();
                    // The selected id is read when the dialog is confirmed, so the selection must
                    // still be present at that point.
                    JsonData userProps = JsonRelatedManager.Inst.getPropsConfFilePropsJson(this.selectedList[0]);
                    List<string> saleInclude = JsonMapper.ToObject<List<string>>(userProps["saleInclude"].ToJson());
                    List<List<string>> saleEffect = JsonMapper.ToObject<List<List<string>>>(userProps["saleEffect"].ToJson());
                    List<List<string>> saleAddDyc = JsonMapper.ToObject<List<List<string>>>(userProps["saleAddDyc"].ToJson());
                    //逻辑经行
                    executeEffectWithoutTime(saleInclude, saleEffect, saleAddDyc);
                    
                    string dynamicReportString = "";
                    for (int i = 0; i < willShowDynDesc.Count; i++)
                    {
                        dynamicReportString += willShowDynDesc[i];
                    }
                    //动态文本最后显示
                    UnityUtils.UIInvokeUtil(()=>UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage(dynamicReportString,0)),1.0f);
                    
                }
                // The window is rebuilt as after a use, so the selection clears and both buttons
                // are hidden again.
                this.initUI();


            }));
        }


		/// <summary>
		/// Handles PropsMessage sent to this window by logging its arrival.
		/// </summary>
		[UIMessageListener]
		private void messageReceive(PropsMessage msg)
		{
			BDebug.Log ("收到了消息");
		}


	}
}
