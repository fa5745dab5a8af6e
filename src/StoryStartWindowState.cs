/*
 * Holds the data for a story start window: each public field carries an attribute naming a child
 * path, a component type and a member, which pairs the field's value with that component.
 */
using BDFramework.UFlux.View.Props;
using BDFramework.UFlux;
using BDFramework.UFlux.Collections;
using UnityEngine.UI;

namespace DistortionMission
{
    public class StoryStartWindowState : APropsBase
    {
        /// <summary>
        /// Both lists pair with the ContentMap member of a ScrollRectAdaptor rather than a Text.
        /// </summary>
        [ComponentValueBind("ScrollView", typeof(ScrollRectAdaptor), "ContentMap")]
        public PropsList<PropItem> CotentList = new PropsList<PropItem>();
        [ComponentValueBind("descTextSW", typeof(ScrollRectAdaptor), "ContentMap")]
        public PropsList<sglDynValueItem> DescTextList = new PropsList<sglDynValueItem>();
        [ComponentValueBind("upperText", typeof(Text), "text")]
        public string upperText = "";
        [ComponentValueBind("centerText", typeof(Text), "text")]
        public string centerText = "";
        [ComponentValueBind("rightText", typeof(Text), "text")]
        public string rightText = "";
        
        /// <summary>
        /// Paths with a slash point to a Text nested under a button object.
        /// </summary>
        [ComponentValueBind("sureButton/Text", typeof(Text), "text")]
        public string sureButtonText = "";
        [ComponentValueBind("cancelButton/Text", typeof(Text), "text")]
        public string cancelButtonText = "";
    }
}
