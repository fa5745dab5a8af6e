using System;
using BDFramework.UFlux;

namespace DistortionMission
{
    /// <summary>
    /// A text for the general dialog. Type 1 also offers cancel; the callback runs when the player confirms.
    /// </summary>
    public class GeneralWindowMessage : UIMsgData
    {
        public string text;
        public int type;
        public Action callback;

        public GeneralWindowMessage(string text, int type = 0, Action callback = null)
        {
            this.text = text;
            this.type = type;
            this.callback = callback;
        }
    }
}
