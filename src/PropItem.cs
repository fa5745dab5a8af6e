/*
 * Describes one grid cell as data. The bound fields set the background and button sprites, two
 * tints, the label, the count, the description and the click action. Size, item id and kind are
 * plain fields that the component and other code read directly.
 */
using System;
using BDFramework.UFlux;
using BDFramework.UFlux.View.Props;
using UnityEngine;
using UnityEngine.UI;

namespace DistortionMission
{
    /// <summary>
    /// A cell of the props, skills and store grids, shown by Component_PropItem.
    /// </summary>
    public class PropItem : APropsBase
    {
        // 格子大小
        public float width;
        public float height;

        /// <summary>
        /// These have no binding and never reach the view. They travel with the cell for code that
        /// handles it.
        /// </summary>
        public string itemId;
        public bool isProps;

        [ComponentValueBind("bg", typeof(Image), "sprite")]
        public string bg;

        [ComponentValueBind("Button", typeof(Image), "sprite")]
        public string buttonImg;

        /// <summary>
        /// The button's Image receives both a sprite and a colour. isSelected is a separate Image
        /// tinted by isSelectedColor.
        /// </summary>
        [ComponentValueBind("Button", typeof(Image), "color")]
        public Color buttonImgColor;

        [ComponentValueBind("isSelected", typeof(Image), "color")]
        public Color isSelectedColor;

        [ComponentValueBind("Button/Text", typeof(Text), "text")]
        public string buttonText;

        [ComponentValueBind("num", typeof(Text), "text")]
        public string num;

        [ComponentValueBind("desc", typeof(Text), "text")]
        public string desc;

        [ComponentValueBind("Button", typeof(Button), "onClick")]
        public Action buttonAction;
    }
}
