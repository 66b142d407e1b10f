// Stand-in for Unity's UI components (UnityEngine.UI.Text and Image): a text keeps its words,
// alignment and enabled state; an image is a plain component to place (nothing is drawn).
namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }

    public sealed class Text : Graphic
    {
        public string text { get; set; } = "";
        public TextAnchor alignment { get; set; }
    }

    public sealed class Image : Graphic { }
}
