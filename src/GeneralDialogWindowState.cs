/*
 * Dialog state: desc is bound to the desc Text, which shows the message.
 */
using BDFramework.UFlux;
using BDFramework.UFlux.View.Props;
using UnityEngine.UI;

namespace DistortionMission
{
    public class GeneralDialogWindowState : APropsBase
    {
        [ComponentValueBind("desc", typeof(Text), "text")]
        public string desc;
    }
}
