/*
 * Shows a ButtonTextItem and, after the base commit, sets the label's colour from the props.
 */
using BDFramework.UFlux.View;
using UnityEngine;
using UnityEngine.UI;

namespace DistortionMission
{
    public class Component_ButtonTextItem : AComponent<ButtonTextItem>
    {
        public Component_ButtonTextItem(Transform transform) : base(transform)
        {
        }

        public override void CommitProps()
        {
            base.CommitProps();
            // Colour has no binding, so it is set on every commit. For example, R=255, G=128, B=0
            // gives (1, 0.502, 0) at full opacity.
            Transform.Find("Button/Text").GetComponent<Text>().color =
                new Color(Props.fontColorR / 255f, Props.fontColorG / 255f, Props.fontColorB / 255f, 1);
        }
    }
}
