// Stand-in for Unity's MonoBehaviour: the engine is not available here.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool mAwoken;
        internal bool mEnabledCalled;
        internal bool mStarted;
        internal readonly List<Coroutine> mCoroutines = new List<Coroutine>();
        internal readonly List<KeyValuePair<string, double>> mInvokes = new List<KeyValuePair<string, double>>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(routine);
            mCoroutines.Add(c);
            bool alive = false;
            EngineLoop.Guard(() => alive = c.Step());
            if (!alive)
            {
                mCoroutines.Remove(c);
            }
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in mCoroutines)
            {
                c.mDone = true;
            }
            mCoroutines.Clear();
        }

        public void Invoke(string methodName, float time)
        {
            mInvokes.Add(new KeyValuePair<string, double>(methodName, Time.sTime + time));
        }

        public bool IsInvoking(string methodName)
        {
            return mInvokes.Exists(i => i.Key == methodName);
        }

        public void CancelInvoke(string methodName)
        {
            mInvokes.RemoveAll(i => i.Key == methodName);
        }
    }
}
