// Stand-in for DOTween's UI shortcut: the tween is not animated, the target is reached at once.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) => target.anchoredPosition = endValue;
    }
}
