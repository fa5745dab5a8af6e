/*
 * Shows a PropItem and, after the base commit, resizes the cell to the item's width and height.
 */
using BDFramework.UFlux.View;
using UnityEngine;

namespace DistortionMission
{
    public class Component_PropItem : AComponent<PropItem>
    {
        public Component_PropItem(Transform transform) : base(transform)
        {
        }

        public override void CommitProps()
        {
            base.CommitProps();
            // Width and height carry no binding, so they are applied here on each commit.
            UiUtils.setSize(Transform.GetComponent<RectTransform>(), new Vector2(Props.width, Props.height));
        }
    }
}
