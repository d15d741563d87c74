// Stand-in for the game engine's UI components: an image and a text, with no drawing.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1f;
    }

    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
    }
}
