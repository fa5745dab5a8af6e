/*
 * Drives the hall store window, which on every Open lays out its panels relative to the parent. It
 * then rebuilds the description text and one grid item per store prop from JsonRelatedManager
 * data. Clicking an item makes it the single selection and shows that prop's description. The buy
 * button appears only when one of the prop's buyInclude conditions holds. Pressing it asks for
 * confirmation, runs the buyEffect lists whose conditions pass, and shows the collected buyAddDyc
 * texts in a second dialog; every Props edit is followed by CommitProps.
 */
using System;
using System.Collections.Generic;
using BDFramework.UFlux;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

namespace DistortionMission
{
     [UIAttribute((int) WindowEnum.HallStoreWindow, "Prefabs/Window/Hall/PropsWindow")]
    public class HallStoreWindow:AWindow<StoreWindowState>
    {
        [TransformPath("bg")]
        private RectTransform bg;

        [TransformPath("ScrollView")]
        private RectTransform scrollRect;
        
        [TransformPath("descTextSW")]
        private RectTransform descText;

        [TransformPath("userOrBuyButton")] 
        private RectTransform userOrBuyButton;
        
        [TransformPath("saleButton")] 
        private RectTransform saleButtonRect;
        
        [TransformPath("ScrollView/Viewport/Content")]
        private GridLayoutGroup scrollGridGroup;

        [TransformPath("closeButton")]
        private RectTransform closeButton;
        

        private IValueData gameInfo;
        /// <summary>
        /// Ids of selected props; the click handler keeps at most one entry, and the buy button
        /// reads entry 0.
        /// </summary>
        private List<string> selectedList;
        /// <summary>
        /// Texts collected during one purchase; recreated on each confirmation before the effects
        /// run.
        /// </summary>
        private List<string> willShowDynDesc;

        public HallStoreWindow(string path) : base(path)
        {
        }

        public HallStoreWindow(Transform transform) : base(transform)
        {
        }
        
        
        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);
            // Runs on every Open, so the layout and the item list are rebuilt each time the window
            // is shown.
            initUI();
        }


        public override void Init()
        {
            base.Init();
        }

        private void initUI()
        {
            initSizeAndPosition();
            initData();
        }

        private void initSizeAndPosition()
        {
            // Sizes are fractions of the parent: a 1920x1080 parent gives a 1152x648 window, an
            // 806.4x648 scroll area, a 345.6x432 description panel, a 192x81 buy button and a
            // 96x96 close button, whose height also comes from the width so it stays square.
            var fatherWidth = Transform.parent.GetComponent<RectTransform>().rect.width;
            var fatherHeight = Transform.parent.GetComponent<RectTransform>().rect.height;
            
            UiUtils.setSize(this.Transform.GetComponent<RectTransform>() ,new Vector2(fatherWidth * 3 / 5,fatherHeight*3/5));
            this.Transform.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f,0.5f);
            this.Transform.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f,0.5f);
            this.Transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0,0,-20);

            // Read back after resizing so the child sizes follow the new window size rather than
            // the prefab's.
            var gWidth = this.Transform.GetComponent<RectTransform>().rect.width;
            var gheight = this.Transform.GetComponent<RectTransform>().rect.height;
            
            
            UiUtils.setSize(bg ,new Vector2(gWidth,gheight));
            UiUtils.setSize(scrollRect ,new Vector2(gWidth*7/10,gheight));
            UiUtils.setSize(descText ,new Vector2(gWidth*3/10,gheight*2/3));
            UiUtils.setSize(userOrBuyButton ,new Vector2(gWidth*1/6,gheight*1/8));
            UiUtils.setSize(closeButton ,new Vector2(gWidth*1/12,gWidth*1/12));
            
            bg.anchorMin = new Vector2(0.5f,0.5f);
            bg.anchorMax = new Vector2(0.5f,0.5f);
            bg.anchoredPosition = new Vector2(0,0);
            
            scrollRect.anchorMin = new Vector2(0,0.5f);
            scrollRect.anchorMax = new Vector2(0,0.5f);
            // Anchored at the left middle and shifted by half its width, so its left edge meets
            // the window's.
            scrollRect.anchoredPosition = new Vector2(scrollRect.rect.width/2,0);
            
            descText.anchorMin = new Vector2(1,1);
            descText.anchorMax = new Vector2(1,1);
            descText.anchoredPosition = new Vector2(-descText.rect.width/2,-descText.rect.height/2);
            
            userOrBuyButton.anchorMin = new Vector2(1,1);
            userOrBuyButton.anchorMax = new Vector2(1,1);
            // -gWidth*3/20 is the centre of the right-hand 3/10 column beside the scroll area, and
            // the y offset puts the button just under the description panel.
            userOrBuyButton.anchoredPosition = new Vector2(-gWidth*3/20,-descText.rect.height-userOrBuyButton.rect.height/2);
            
            closeButton.anchorMin = new Vector2(1,1);
            closeButton.anchorMax = new Vector2(1,1);
            // A positive x offset of half its width places the close button just outside the
            // window's top-right corner.
            closeButton.anchoredPosition = new Vector2(closeButton.rect.width/2,-closeButton.rect.height/2);
            
            // Five columns of width/5 with zero spacing fill a row exactly; an 806.4-wide scroll
            // area gives 161.28-pixel square cells.
            scrollGridGroup.cellSize = new Vector2(scrollRect.rect.width/5,scrollRect.rect.width/5);       
            scrollGridGroup.spacing = new Vector2(0,0);
            scrollGridGroup.constraintCount = 5;
            
            // Both buttons start hidden; userOrBuyButton appears only once a selection passes its
            // buy conditions.
            userOrBuyButton.gameObject.SetActive(false);
            saleButtonRect.gameObject.SetActive(false);

        }

        
        
        private void initData()
        {
            gameInfo = ValueManager.Inst.getValueDataField(ValueDataEnum.GameInfo);
            
            selectedList = new List<string>();
            Props.buttonText = JsonRelatedManager.Inst.getAStringByBasicConfig("000016");
            // Lists are cleared and committed before refilling so that reopening the window does
            // not duplicate text or items.
            Props.DescTextList.Clear();
            CommitProps();
            addDescTextItem(JsonRelatedManager.Inst.getAStringByBasicConfig("000120"));
                
            var storePropsIdList = JsonRelatedManager.Inst.getStorePropsList();
            Props.CotentList.Clear();
            CommitProps();
            for (int i = 0; i < storePropsIdList.Count; i++)
            {
                BDebug.Log("道具   "+i);
                addItem(storePropsIdList[i].ToString(),JsonRelatedManager.Inst.getPropsConfFilePropsJson(storePropsIdList[i].ToString()));
            }
        }

        private void addDescTextItem(string singleText)
        {
            var item = new sglDynValueItem();
            item.ComponentType = typeof(Component_sglDynValueItem);
            item.singleText = singleText;
            item.fontSize = 20;
            Props.DescTextList.Add(item);
            Props.DescTextList.SetChangedData(item);
            CommitProps();
        }
        
        /// <summary>
        /// Item size is taken from the grid cell, so initSizeAndPosition must run before this.
        /// </summary>
        private void addItem(string propsId,JsonData storePropsItem)
        {
            var item = new PropItem();
            
            item.width = scrollGridGroup.cellSize.x;
            item.height = scrollGridGroup.cellSize.y;
            item.itemId = propsId;
            item.isProps = true;
            item.ComponentType = typeof(Component_PropItem);
            item.buttonImgColor = new Color(255,255,255,255);
            item.isSelectedColor = new Color(0,0,0,0);
            item.buttonText = "";
            item.num = "1";
            BDebug.Log("addItem   "+propsId+"    Textures/props_"+storePropsItem["quality"]);
            // The quality field picks the background texture; quality 2, for example, gives
            // Textures/props_2.
            item.bg = "Textures/props_"+storePropsItem["quality"];
            
            item.desc = JsonRelatedManager.Inst.getAStringByProps(propsId,storePropsItem["showName"].ToString());
            item.buttonImg = storePropsItem["picUrl"].ToString();
            
            item.buttonAction = () => {
                AudioManager.Inst.playAudio("MAINB3");
                // A zero red channel in isSelectedColor marks the item as unselected; selected
                // items get a non-zero one.
                if (item.isSelectedColor.r == 0)
                {
                    BDebug.Log("addItem1  "+selectedList.Count);
                    // Single selection: the earlier item is found by id among items with a visible
                    // highlight, then cleared and removed from selectedList before this one is
                    // added, so clicking A then B leaves only B.
                    if (selectedList.Count >= 1)
                    {
                        var oldItemId = selectedList[0];
                        BDebug.Log("addItem2   "+oldItemId);
                        for (int j = 0; j < Props.CotentList.Count; j++)
                        {
                            if (Props.CotentList.Get(j).itemId.CompareTo(oldItemId)==0 && Props.CotentList.Get(j).isSelectedColor.a!=0)
                            {
                                BDebug.Log("addItem4   "+ Props.CotentList.Get(j).isSelectedColor.r);
                                BDebug.Log("addItem4   "+ j);
                                Props.CotentList.Get(j).isSelectedColor = new Color(0, 0, 0, 0);
                                Props.CotentList.SetChangedData(Props.CotentList.Get(j));
                                selectedList.RemoveAt(0);
                                CommitProps();
                                
                                break;
                            }
                        }
                    }

                    item.isSelectedColor = new Color(255,255,255,255);
                    Props.CotentList.SetChangedData(item);
                    selectedList.Add(propsId);
                    CommitProps();

                    
                }
                else
                {
                    BDebug.Log("addItem3");
                    // With single selection, deselecting leaves selectedList empty and hides the
                    // buy button.
                    item.isSelectedColor = new Color(0,0,0,0);
                    
                    Props.CotentList.SetChangedData(item);
                    CommitProps();

                    selectedList.Remove(propsId);
                    userOrBuyButton.gameObject.SetActive(false);
                }

                // The description panel shows the clicked prop's showDesc on both select and
                // deselect.
                Props.DescTextList.Clear();
                CommitProps();
                addDescTextItem(JsonRelatedManager.Inst.getAStringByProps(propsId,storePropsItem["showDesc"].ToString()));
                
                
                var conditionList = JsonMapper.ToObject<List<string>>(storePropsItem["buyInclude"].ToJson());
                // The conditions checked belong to the clicked prop; after a deselect,
                // selectedList is empty, so the button stays hidden.
                if (selectedList.Count > 0 && checkConditions(conditionList))
                {
                    userOrBuyButton.gameObject.SetActive(true);
                }
                else
                {
                    userOrBuyButton.gameObject.SetActive(false);
                }
                
            };
            
            Props.CotentList.Add(item);
            Props.CotentList.SetChangedData(item);
            CommitProps();
        }
        
        /// <summary>
        /// True as soon as any condition holds; an empty buyInclude list yields false, so such a
        /// prop never shows the buy button.
        /// </summary>
        private bool checkConditions(List<string> conditionList)
        {
            for (int i = 0; i < conditionList.Count; i++)
            {
                if (StringToLogic.getConResult(conditionList[i]))
                {
                    return true;
                }
            }
            return false;
        }

        

        /// <summary>
        /// The three lists are parallel: each condition that holds, not only the first, runs
        /// effectListList[i] and adds the texts of dycDescListList[i], looked up under
        /// selectedList[0], to willShowDynDesc. Both effect lists must be at least as long as
        /// conditionList, and willShowDynDesc must already exist.
        /// </summary>
        private void executeEffect(List<string> conditionList,List<List<string>> effectListList, List<List<string>> dycDescListList)
        {
            for (int i = 0; i < conditionList.Count; i++)
            {
                if (StringToLogic.getConResult(conditionList[i]))
                {
                    StringToOperation.excuteEffectStringList(effectListList[i]);
                    if (dycDescListList[i].Count!=0)
                    {
                        for (int j = 0; j < dycDescListList[i].Count; j++)
                        {
                            willShowDynDesc.Add(JsonRelatedManager.Inst.getAStringByProps(selectedList[0],dycDescListList[i][j]));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Does the same as executeEffect and also logs each description text before adding it.
        /// </summary>
        private void executeEffectWithoutTime(List<string> conditionList,List<List<string>> effectListList, List<List<string>> dycDescListList)
        {
            for (int i = 0; i < conditionList.Count; i++)
            {
                if (StringToLogic.getConResult(conditionList[i]))
                {
                    StringToOperation.excuteEffectStringList(effectListList[i]);
                    if (dycDescListList[i].Count!=0)
                    {
                        for (int j = 0; j < dycDescListList[i].Count; j++)
                        {
                            BDebug.Log("executeEffectWithoutTime   "+JsonRelatedManager.Inst.getAStringByProps(selectedList[0],dycDescListList[i][j]));

                            willShowDynDesc.Add(JsonRelatedManager.Inst.getAStringByProps(selectedList[0],dycDescListList[i][j]));
                    
                        }
                        
                    }
                }
            }
        }
        
        
        
        
        
        
        [ButtonOnclick("userOrBuyButton")]
        private void userOrBuyButtonOnClick()
        {
            AudioManager.Inst.playAudio("MAINB1");
            // Reads selectedList[0], which the visibility rule keeps non-empty while the button is
            // shown; the prop's JSON is fetched now and captured by the confirmation callback.
            var propsJsonData = JsonRelatedManager.Inst.getPropsConfFilePropsJson(selectedList[0]);

            UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow
                , new GeneralWindowMessage(JsonRelatedManager.Inst.getAStringByBasicConfig("000019"), 1, () =>
                {
                    // Runs only when the dialog's confirm callback fires; buyInclude is evaluated
                    // again here, so a condition that stopped holding skips its effects.
                    willShowDynDesc = new List<string>();
                    
                    var conditionList = JsonMapper.ToObject<List<string>>(propsJsonData["buyInclude"].ToJson());
                    var effectListList = JsonMapper.ToObject<List<List<string>>>(propsJsonData["buyEffect"].ToJson());
                    var dycDescListList = JsonMapper.ToObject<List<List<string>>>(propsJsonData["buyAddDyc"].ToJson());
                    executeEffectWithoutTime(conditionList,effectListList,dycDescListList);
                    
                    var desc = "";
                    // The texts are joined with no separator.
                    for (int i = 0; i < willShowDynDesc.Count; i++)
                    {
                        desc += willShowDynDesc[i];
                    }
                    
                    // The result dialog is sent through UnityUtils.UIInvokeUtil rather than
                    // directly inside the confirmation callback.
                    UnityUtils.UIInvokeUtil(delegate
                    {
                        UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow
                            , new GeneralWindowMessage(desc, 0));
                    },1);
                    
                })
            );
            
            
            
        }
        
        [ButtonOnclick("closeButton")]
        private void closeButtonOnClick()
        {
            AudioManager.Inst.playAudio("ClOSE1");
            this.Close();
        }

        
        



    }
}
