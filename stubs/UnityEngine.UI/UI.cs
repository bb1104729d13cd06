// Stand-in for Unity's UI package (UnityEngine.UI): plain widgets that keep what the scripts set; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public float fillAmount = 1f;
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
    }
}
