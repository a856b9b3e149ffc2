// Stand-in for the tween library's shortcut extensions on Transform.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f)
        {
            return new Tweener(target, duration, strength);
        }
    }
}
