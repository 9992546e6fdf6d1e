// Stand-in for Unity's UI (UnityEngine.UI) and EventSystem: the values that the game's scripts set
// and read; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;

        // The sprite's size; 0 with no sprite.
        public float preferredWidth
        {
            get { return sprite == null ? 0 : sprite.rect.width; }
        }

        public float preferredHeight
        {
            get { return sprite == null ? 0 : sprite.rect.height; }
        }
    }

    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
        public Color pressedColor;
        public float colorMultiplier;

        public static ColorBlock defaultColorBlock
        {
            get { return new ColorBlock { normalColor = new Color(1, 1, 1), highlightedColor = new Color(1, 1, 1), pressedColor = new Color(1, 1, 1), colorMultiplier = 1 }; }
        }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public ColorBlock colors = ColorBlock.defaultColorBlock;
    }
}

namespace UnityEngine.EventSystems
{
    // The enabled EventSystem is current; the start sets the button last clicked.
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        public GameObject currentSelectedGameObject { get; internal set; }

        private void OnEnable()
        {
            current = this;
        }
    }
}
