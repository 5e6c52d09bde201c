// Stand-in for TextMesh Pro's UI text component (TMPro.TextMeshProUGUI): the text it shows.
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : Graphic
    {
        public string text = "";
    }
}
