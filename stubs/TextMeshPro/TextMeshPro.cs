// Stand-in for TextMesh Pro (TMPro): TMP_Text and TextMeshProUGUI as plain UI text holders (text, alpha); no rendering.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";

        public float alpha
        {
            get => color.a;
            set { Color c = color; c.a = value; color = c; }
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
