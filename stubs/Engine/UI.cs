// Stand-in for Unity's UI module (not Unity itself): graphics keep their colour, alpha, sprite and
// text; Image.fillAmount and Scrollbar.value are clamped to 0..1 as in Unity.
using UnityEngine;

namespace UnityEngine
{
    public class CanvasRenderer
    {
        public float alpha = 1;
        public void SetAlpha(float a) { alpha = a; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public CanvasRenderer canvasRenderer = new CanvasRenderer();
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        // The fade has no frames to run in; it ends at the target alpha.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { canvasRenderer.SetAlpha(alpha); }
        internal override Component Copy()
        {
            Graphic g = (Graphic)base.Copy();
            g.canvasRenderer = new CanvasRenderer { alpha = canvasRenderer.alpha };
            return g;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Behaviour { }

    public class Scrollbar : Behaviour
    {
        float v;
        public float value { get { return v; } set { v = Mathf.Clamp01(value); } }
    }
}
