// Stand-in for Unity's UI components (UnityEngine.UI): they keep what the scripts set.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float m_FillAmount = 1;
        public Sprite sprite;

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        [System.NonSerialized] bool held;

        // The start holds the button down or lets it go, as a finger on the screen would.
        public void SetHeld(bool down) { held = down; }

        public bool IsPressed() { return held && interactable && isActiveAndEnabled; }
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        public float value;
    }
}
