// Stand-in for the Unity engine's UI (UnityEngine.UI): the values that the game's scripts set and read.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Image : Component
    {
        public float fillAmount = 1;
        public Sprite sprite;
    }
}
