/*
 * Holds the settings window's four display strings, each bound by attribute to the text property
 * of a Text component at the named child path, including the save button's label.
 */
using BDFramework.UFlux.View.Props;
using BDFramework.UFlux.View;
using LitJson;
using BDFramework.UFlux;

namespace DistortionMission
{
    public class SettingWindowState : APropsBase
    {
        [ComponentValueBindAttribute("bgmText", typeof(UnityEngine.UI.Text), "text")]
        public string bgmText = null;


        [ComponentValueBindAttribute("effectText", typeof(UnityEngine.UI.Text), "text")]
        public string effectText;

        [ComponentValueBindAttribute("languageText", typeof(UnityEngine.UI.Text), "text")]
        public string languageText;

        [ComponentValueBindAttribute("saveButton/Text", typeof(UnityEngine.UI.Text), "text")]
        public string saveButtonText;
    }
}
