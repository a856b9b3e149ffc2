// Stand-in for Unity's coroutine types: the engine is not available here.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float mSeconds;

        public WaitForSeconds(float seconds)
        {
            mSeconds = seconds;
        }
    }

    public class Coroutine : YieldInstruction
    {
        readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        double mUntil;
        Coroutine mWaitFor;
        internal bool mDone;

        internal Coroutine(IEnumerator routine)
        {
            mStack.Push(routine);
        }

        internal bool Step()
        {
            if (mDone || Time.sTime + 1e-6 < mUntil || mWaitFor != null && !mWaitFor.mDone)
            {
                return !mDone;
            }
            mWaitFor = null;
            while (mStack.Count > 0)
            {
                IEnumerator top = mStack.Peek();
                if (!top.MoveNext())
                {
                    mStack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    mStack.Push(nested);
                    continue;
                }
                if (y is WaitForSeconds w)
                {
                    mUntil = Time.sTime + w.mSeconds;
                }
                // Any other yielded value, an AsyncOperation included, resumes on the next step,
                // whereas Unity waits for an AsyncOperation to finish.
                mWaitFor = y as Coroutine;
                return !mDone;
            }
            mDone = true;
            return false;
        }
    }
}
