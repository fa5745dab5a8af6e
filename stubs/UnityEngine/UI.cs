// Stand-in for Unity's UI components (UnityEngine.UI). They draw nothing: each keeps the values the
// game writes into it, so a host can read a window's texts and images and press its buttons.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
        public int fontSize { get; set; }
        public Color color { get; set; }
    }

    public class Image : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; }
    }

    public class Button : Component
    {
        public class ButtonClickedEvent
        {
            private readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                listeners.Add(call);
            }

            public void RemoveAllListeners()
            {
                listeners.Clear();
            }

            public void Invoke()
            {
                foreach (var listener in listeners.ToArray())
                {
                    listener();
                }
            }
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class InputField : Component
    {
        public string text { get; set; } = "";
    }

    public class Toggle : Component
    {
        public bool isOn { get; set; }
    }

    public class GridLayoutGroup : Component
    {
        public Vector2 cellSize { get; set; }
        public Vector2 spacing { get; set; }
        public int constraintCount { get; set; }
    }
}
