// Stand-in for Unity's UI package: Image (a fill between 0 and 1, clamped as the engine does) and Text.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1f;

        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
    }

    public class Text : Behaviour
    {
        public string text { get; set; }
    }
}
