// Stand-in for Unity UI (Text, Button, Image, Slider) with the members the game uses; the
// renderer is not rebuilt, so they only hold their values.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour { }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
