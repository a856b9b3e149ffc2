// Stand-in for the sign-in/billing SDK: notice that its screens show or hide.
using System;

namespace SG
{
    public class SGUINotification
    {
        private Action mOnShow;
        private Action mOnHide;

        public static SGUINotification Get { get; } = new SGUINotification();

        public void SetNotification(Action onShow, Action onHide)
        {
            mOnShow = onShow;
            mOnHide = onHide;
        }

        internal void Notify(bool visible)
        {
            (visible ? mOnShow : mOnHide)?.Invoke();
        }
    }
}
