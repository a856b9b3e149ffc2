// Stand-in for the tween library's settings extensions: a start delay.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tweener
        {
            t.mDelay = delay;
            return t;
        }
    }
}
