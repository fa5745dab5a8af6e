/*
 * State of a skill window: one button label, a grid of PropItem cells under ScrollView, and
 * description lines under descTextSW. Both lists are bound as ScrollRectAdaptor content. Unlike
 * ObjectWindowState, it has no sale button label.
 */
using BDFramework.UFlux;
using BDFramework.UFlux.Collections;
using BDFramework.UFlux.View.Props;
using UnityEngine.UI;

namespace DistortionMission
{
    public class SkillWindowState : APropsBase
    {
        [ComponentValueBind("userOrBuyButton/Text", typeof(Text), "text")]
        public string buttonText;

        [ComponentValueBind("ScrollView", typeof(ScrollRectAdaptor), "ContentMap")]
        public PropsList<PropItem> CotentList = new PropsList<PropItem>();

        [ComponentValueBind("descTextSW", typeof(ScrollRectAdaptor), "ContentMap")]
        public PropsList<sglDynValueItem> DescTextList = new PropsList<sglDynValueItem>();
    }
}
