/*
 * Sets a RectTransform's size through sizeDelta; Component_PropItem uses it for cell size.
 */
using UnityEngine;

namespace DistortionMission
{
    public static class UiUtils
    {
        public static void setSize(RectTransform rectTransform, Vector2 size)
        {
            rectTransform.sizeDelta = size;
        }
    }
}
