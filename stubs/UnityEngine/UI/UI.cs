// Stand-in for Unity UI, written from the game's calls (shared/spec/engine-api.md §2). Nothing is
// drawn; each component keeps the state the scripts set.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public TextAnchor alignment { get; set; }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Behaviour { }

    public class Scrollbar : Behaviour
    {
        public float value { get; set; }
    }
}
