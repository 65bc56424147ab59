// Stand-in for the Unity engine's UI (Text, Image, Button), not Unity's code: each keeps its state, and an active
// Text that gets a new text prints a line on the text screen.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Text : Graphic
    {
        string _text = "";

        public string text
        {
            get { return _text; }
            set
            {
                if (value == _text) return;
                _text = value;
                if (!gameObject.asset && gameObject.activeInHierarchy) EngineLoop.Line("[text] " + name + ": " + value);
            }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : MonoBehaviour
    {
        public static Selectable selected { get; private set; }
        public bool interactable = true;
        public void Select() { selected = this; }
    }

    public class Button : Selectable { }
}
