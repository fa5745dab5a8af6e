/*
 * A shared confirm dialog driven by GeneralWindowMessage. When a message arrives, the dialog sets
 * its text, shows the cancel button only for type 1, stores the callback and opens. Confirming
 * closes the dialog and runs the stored callback once. Cancelling closes it and drops the
 * callback.
 */
using System;
using BDFramework.UFlux;
using UnityEngine;

namespace DistortionMission
{
    [UI((int)WindowEnum.GeneralDialogWindow, "Prefabs/Window/GeneralDialogWindow")]
    public class GeneralDialogWindow : AWindow<GeneralDialogWindowState>
    {
        [TransformPath("cancelButton")]
        private RectTransform cancelButton;

        /// <summary>
        /// Holds only the latest message's callback. A new message that arrives before the player
        /// answers replaces it.
        /// </summary>
        private Action callback;

        public GeneralDialogWindow(string path) : base(path)
        {
        }

        [UIMessageListener]
        private void showMessage(GeneralWindowMessage msg)
        {
            Props.desc = msg.text;
            CommitProps();
            cancelButton.gameObject.SetActive(msg.type == 1);
            callback = msg.callback;
            Open();
        }

        [ButtonOnclick("sureButton")]
        private void sureButtonOnClick()
        {
            Close();
            // The callback is cleared before it runs. If it shows another dialog, that dialog's
            // new callback is kept and not wiped afterwards.
            var sureCallback = callback;
            callback = null;
            if (sureCallback != null)
            {
                sureCallback();
            }
        }

        [ButtonOnclick("cancelButton")]
        private void cancelButtonOnClick()
        {
            callback = null;
            Close();
        }
    }
}
