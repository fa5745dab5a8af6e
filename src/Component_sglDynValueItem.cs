/*
 * Shows one sglDynValueItem and adds nothing beyond the base component.
 */
using BDFramework.UFlux.View;
using UnityEngine;

namespace DistortionMission
{
    public class Component_sglDynValueItem : AComponent<sglDynValueItem>
    {
        public Component_sglDynValueItem(Transform transform) : base(transform)
        {
        }
    }
}
