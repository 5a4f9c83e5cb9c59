// Stand-in for TextMesh Pro (TMPro): a text field and an input field, only what BuildMenu calls.
using UnityEngine;

namespace TMPro
{
    /// <summary>
    /// Plain class made with new here; TMPro's is a Unity component.
    /// </summary>
    public class TextMeshProUGUI
    {
        public string text { get; set; }
        public Color color { get; set; }
    }

    public class TMP_InputField
    {
        public string text { get; set; }
    }
}
