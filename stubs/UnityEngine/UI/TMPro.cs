// Stands in for the TextMesh Pro package (TMPro): a text component that keeps its text.
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : Graphic
    {
        public string text = "";
    }
}
