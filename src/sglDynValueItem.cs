using BDFramework.UFlux;
using BDFramework.UFlux.View.Props;
using UnityEngine.UI;

namespace DistortionMission
{
    /// <summary>
    /// One line of a description list, shown by Component_sglDynValueItem.
    /// </summary>
    public class sglDynValueItem : APropsBase
    {
        [ComponentValueBind("Text", typeof(Text), "text")]
        public string singleText;

        [ComponentValueBind("Text", typeof(Text), "fontSize")]
        public int fontSize;
    }
}
