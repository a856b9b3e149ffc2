// Stand-in for the tween library's Tweener: shakes a transform's local position, then puts it back.
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener
    {
        internal float mDelay;
        private readonly Transform mTarget;
        private readonly float mDuration;
        private readonly float mStrength;
        private readonly float mStartTime;
        private Vector3 mOrigin;
        private bool mShaking;

        internal Tweener(Transform target, float duration, float strength)
        {
            mTarget = target;
            mDuration = duration;
            mStrength = strength;
            mStartTime = Time.time;
            EngineLoop.Post(Step);
        }

        private void Step()
        {
            if (mTarget == null)
            {
                return;
            }
            float elapsed = Time.time - mStartTime - mDelay;
            if (elapsed < 0f)
            {
                EngineLoop.Post(Step);
                return;
            }
            if (!mShaking)
            {
                mShaking = true;
                mOrigin = mTarget.localPosition;
            }
            if (elapsed >= mDuration)
            {
                mTarget.localPosition = mOrigin;
                return;
            }
            // Here the shake flips between two fixed diagonal offsets each frame and fades
            // linearly; DOTween's DOShakePosition shakes in random directions.
            float offset = mStrength * (1f - elapsed / mDuration) * (Time.frameCount % 2 == 0 ? 1f : -1f);
            mTarget.localPosition = mOrigin + new Vector3(offset, -offset, 0f);
            EngineLoop.Post(Step);
        }
    }
}
