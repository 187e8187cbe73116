// Stand-in for Unity's UI components (UnityEngine.UI) and TextMesh Pro (TMPro): the state that the
// game's scripts set and read; nothing is drawn.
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
        public Sprite sprite;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Slider : Behaviour
    {
        public float maxValue = 1, value;
    }

    public class ScrollRect : Behaviour
    {
        public float horizontalNormalizedPosition;
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.Behaviour
    {
        public UnityEngine.Color color = UnityEngine.Color.white;
        public string text = "";
    }
}
