/*
 * Text for a real-name form: a description, labels for the ID-number and name fields, the two
 * input placeholders, and the labels of the sure, cancel and policy buttons. Each field is bound
 * to a Text by its path under the window.
 */
using BDFramework.UFlux;
using BDFramework.UFlux.View.Props;
using UnityEngine.UI;

namespace DistortionMission
{
    public class RealNameAuthWindowState : APropsBase
    {
        [ComponentValueBind("desc", typeof(Text), "text")]
        public string desc;

        [ComponentValueBind("idNumText", typeof(Text), "text")]
        public string idNumText;

        [ComponentValueBind("nameText", typeof(Text), "text")]
        public string nameText;

        [ComponentValueBind("idNumInput/Placeholder", typeof(Text), "text")]
        public string idNumInputPlaceText;

        [ComponentValueBind("nameInput/Placeholder", typeof(Text), "text")]
        public string nameInputPlaceText;

        [ComponentValueBind("sureButton/Text", typeof(Text), "text")]
        public string suerButton;

        /// <summary>
        /// cancelButton and policyButton here hold label strings, not the buttons.
        /// </summary>
        [ComponentValueBind("cancelButton/Text", typeof(Text), "text")]
        public string cancelButton;

        [ComponentValueBind("policyButton/Text", typeof(Text), "text")]
        public string policyButton;
    }
}
