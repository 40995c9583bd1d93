// A plain stand-in of Unity's TextMeshPro: a text on the screen is a component holding its string.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text { get; set; }
    }
}
