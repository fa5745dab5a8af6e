/*
 * Builds a side panel of decision buttons. Each time the window opens, it sizes itself against its
 * parent and then rebuilds a scrolling list from the pending decision names and ids held by
 * EventManager.Inst. Each list entry is a ButtonTextItem. Clicking one passes that entry's
 * decision id to EventManager.Inst.toNextEvent, so the chosen decision drives the next event.
 */
using BDFramework.UFlux;
using BDFramework.UFlux.Collections;
using BDFramework.UFlux.View.Props;
using System.Collections.Generic;
using UnityEngine;

namespace DistortionMission
{
	public class DecisionWindowState : APropsBase
	{
		/// <summary>
		/// Items added to this list reach the ScrollView through its ScrollRectAdaptor ContentMap
		/// once CommitProps runs.
		/// </summary>
		[ComponentValueBind("ScrollView", typeof(ScrollRectAdaptor), "ContentMap")]
		public PropsList<ButtonTextItem> CotentList = new PropsList<ButtonTextItem>();
	}

	public class DecisionWindow : AWindow<DecisionWindowState>
	{
		[TransformPath("ScrollView")]
		private RectTransform scrollRect = null;

        private HallApiModel hallApi;

        IValueData gameInfo;

		public DecisionWindow(string path) : base(path)
		{

		}

		public DecisionWindow(Transform transform) : base(transform)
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

			// Layout and list are rebuilt on every open, not in Init, so each opening reflects the
			// parent's current size and the current decisions.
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
			float width = Transform.parent.GetComponent<RectTransform>().rect.width;
			float height = Transform.parent.GetComponent<RectTransform>().rect.height;

			// Example: a 1920 by 1080 parent gives a 480 by 864 window; its size is read back
			// below, after resizing, so the offset and the scroll view use the new size.
			UiUtils.setSize(Transform.GetComponent<RectTransform>(), new Vector2(width * 1 / 4, height * 4 / 5));

            //获取窗口长宽
            float w = Transform.GetComponent<RectTransform>().rect.width;
            float h = Transform.GetComponent<RectTransform>().rect.height;

            Transform.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0.5f);
            Transform.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0.5f);
            // The window is anchored to the middle of the parent's right edge and moved left by
            // half its own width, which is 240 in the example.
            Transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-w / 2, 0, 0);



            //UI设置大小
            UiUtils.setSize(scrollRect, new Vector2(w, h));


            //按比例设置子对象位置（parent左上角为锚点）
            //逆向纠正，中心对齐窗口
            scrollRect.anchorMin = new Vector2(0.5f, 0.5f);
            scrollRect.anchorMax = new Vector2(0.5f, 0.5f);
            scrollRect.anchoredPosition = new Vector2(0, 0);
        }

		private void initData()
		{
            List<string> willShowNames = EventManager.Inst.willShowDesciName;

            List<string> willShowIds = EventManager.Inst.willShowDesciId;

            // Clearing and committing first removes buttons left over from an earlier opening
            // before the new ones are added.
            Props.CotentList.Clear();
            CommitProps();

            // Names and ids are parallel lists paired by index, so the id list needs at least as
            // many entries as the name list.
            for(int i = 0; i < willShowNames.Count; i++)
            {
                addItem(willShowNames[i], willShowIds[i]);
            }

            CommitProps();
        }


        private void addItem(string decisionName, string decisionId)
        {
            ButtonTextItem item = new ButtonTextItem();

            item.ComponentType = typeof(Component_ButtonTextItem);

            item.singleText = decisionName;
            item.fontSize = 20;
            item.fontColorR = 255;
            item.fontColorG = 255;
            item.fontColorB = 255;

            // The lambda captures this item's decisionId, so each button reports its own decision
            // when clicked.
            item.buttonAction = () =>
            {
                Mgr.Audio.playAudio("DECISION1");
                Debug.Log("decison additem");
                EventManager.Inst.toNextEvent(decisionId);
            };


            Props.CotentList.Add(item);
            Props.CotentList.SetChangedData(item);

            CommitProps();
        }
        #endregion



    }

}
