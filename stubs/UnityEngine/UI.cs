// A plain stand-in for the Unity engine: the UI components that the scripts use.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
    }
}
