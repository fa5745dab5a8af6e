using System;
using BDFramework.UFlux;
using BDFramework.UFlux.View.Props;
using UnityEngine.UI;

namespace DistortionMission
{
    /// <summary>
    /// A button with one line of text, shown by Component_ButtonTextItem.
    /// </summary>
    public class ButtonTextItem : APropsBase
    {
        [ComponentValueBind("Button/Text", typeof(Text), "text")]
        public string singleText;

        [ComponentValueBind("Button/Text", typeof(Text), "fontSize")]
        public int fontSize;

        // 文字颜色，0到255
        public int fontColorR;
        public int fontColorG;
        public int fontColorB;

        [ComponentValueBind("Button", typeof(Button), "onClick")]
        public Action buttonAction;
    }
}
