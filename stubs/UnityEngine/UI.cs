// Stand-in for UnityEngine.UI (engine UI): Text, Image, Button, CanvasScaler; they keep their values, draw nothing.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            // Only the font, size and extents are copied, while Unity's settings also carry color,
            // alignment, style and more.
            return new TextGenerationSettings { font = font, fontSize = fontSize, generationExtents = extents };
        }
    }

    public class Image : Graphic
    {
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class CanvasScaler : Behaviour
    {
        public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
    }
}
