// Stand-in for the Unity engine's UI (UnityEngine.UI, RectTransform, TMPro, UnityEngine.SceneManagement): plain data holders; not Unity's code, written from the scripts' calls.
using System;

namespace UnityEngine
{
    // Anchors are taken to sit at the parent's centre: anchoredPosition is the local position's x and y.
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
        public Vector2 offsetMin
        {
            get => anchoredPosition - Pomnozi(sizeDelta, pivot);
            set { var max = offsetMax; sizeDelta = max - value; anchoredPosition = value + Pomnozi(sizeDelta, pivot); }
        }
        public Vector2 offsetMax
        {
            get => anchoredPosition + Pomnozi(sizeDelta, Vector2.one - pivot);
            set { var min = offsetMin; sizeDelta = value - min; anchoredPosition = min + Pomnozi(sizeDelta, pivot); }
        }
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);

        // Bottom-left, top-left, top-right, bottom-right, in world space.
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            var r = rect;
            fourCornersArray[0] = TransformPoint(new Vector3(r.xMin, r.yMin, 0));
            fourCornersArray[1] = TransformPoint(new Vector3(r.xMin, r.yMax, 0));
            fourCornersArray[2] = TransformPoint(new Vector3(r.xMax, r.yMax, 0));
            fourCornersArray[3] = TransformPoint(new Vector3(r.xMax, r.yMin, 0));
        }
        static Vector2 Pomnozi(Vector2 a, Vector2 b) => new Vector2(a.x * b.x, a.y * b.y);

        internal override void KopirajIz(Transform t)
        {
            base.KopirajIz(t);
            if (t is RectTransform r) { sizeDelta = r.sizeDelta; pivot = r.pivot; }
        }
    }

    public sealed class Canvas : Behaviour
    {
        public float scaleFactor { get; set; } = 1f;
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : Behaviour
    {
        public RectTransform rectTransform => transform as RectTransform;
        public Canvas canvas
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                {
                    var c = t.GetComponent<Canvas>();
                    if (c != null) return c;
                }
                return null;
            }
        }
    }

    public sealed class Text : Graphic
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        /// <summary>
        /// The best-fit size here is just fontSize, whereas Unity reports the size its text
        /// generator actually chose after layout.
        /// </summary>
        public TextGenerator cachedTextGenerator => new TextGenerator { fontSizeUsedForBestFit = fontSize };
    }

    public sealed class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }
}

namespace UnityEngine
{
    public sealed class TextGenerator
    {
        public int fontSizeUsedForBestFit { get; internal set; }
    }
}

namespace TMPro
{
    public sealed class TextMeshPro : UnityEngine.Behaviour
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.SceneManagement
{
    // Only so that the scripts' `using UnityEngine.SceneManagement;` resolves: nothing calls SceneManager.
    internal static class Prazno { }
}
