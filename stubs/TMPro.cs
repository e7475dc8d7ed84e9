// Stand-in for TextMesh Pro: text components as plain values, nothing drawn.
using UnityEngine;

namespace TMPro
{
    public enum TextAlignmentOptions { Center = 514 }

    public class TextMeshProUGUI : Component
    {
        public string text { get; set; }
    }

    public class TextMeshPro : Component
    {
        public string text { get; set; }
        public float fontSize { get; set; }
        public TextAlignmentOptions alignment { get; set; }
        public Color color { get; set; }
    }
}
