// Stand-in only (no Unity counterpart): drives simulated frames, messages, coroutines and invokes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public const float FrameTime = 1f / 30f;

        internal static readonly List<GameObject> sObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
        static List<Action> sPosted = new List<Action>();
        static readonly Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();
        static readonly HashSet<KeyCode> sPressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> sKeysUp = new HashSet<KeyCode>();

        public static bool Quitting { get; internal set; }

        public static readonly List<Exception> Exceptions = new List<Exception>();

        public static void Post(Action action)
        {
            sPosted.Add(action);
        }

        public static void PressKey(KeyCode key)
        {
            sPressed.Add(key);
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !Quitting; i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            Time.sTime += FrameTime;
            Time.frameCount++;
            sKeysUp.UnionWith(sPressed);
            sPressed.Clear();
            List<Action> posted = sPosted;
            sPosted = new List<Action>();
            foreach (Action a in posted)
            {
                Guard(a);
            }
            MonoBehaviour[] all = sBehaviours.ToArray();
            foreach (MonoBehaviour mb in all)
            {
                if (Running(mb) && !mb.mStarted)
                {
                    mb.mStarted = true;
                    Call(mb, "Start", null);
                }
            }
            Broadcast(all, "Update");
            foreach (MonoBehaviour mb in all)
            {
                foreach (Coroutine c in mb.mCoroutines.ToArray())
                {
                    bool alive = false;
                    Guard(() => alive = c.Step());
                    if (!alive)
                    {
                        mb.mCoroutines.Remove(c);
                    }
                }
                foreach (KeyValuePair<string, double> inv in mb.mInvokes.ToArray())
                {
                    if (inv.Value <= Time.sTime + 1e-6 && mb.mInvokes.Remove(inv))
                    {
                        Call(mb, inv.Key, null);
                    }
                }
            }
            sKeysUp.Clear();
        }

        public static void Pause(bool paused)
        {
            Broadcast(sBehaviours.ToArray(), "OnApplicationPause", paused);
        }

        public static void Quit()
        {
            Broadcast(sBehaviours.ToArray(), "OnApplicationQuit");
            Quitting = true;
        }

        public static void Reset()
        {
            foreach (GameObject go in sObjects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    go.DestroyNow();
                }
            }
            sObjects.Clear();
            sBehaviours.Clear();
            sPosted.Clear();
            sPressed.Clear();
            Exceptions.Clear();
            Quitting = false;
            PlayerPrefs.sPath = null;
            Random.InitState(1);
        }

        static bool Running(MonoBehaviour mb)
        {
            return !mb.mDestroyed && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        static void Broadcast(MonoBehaviour[] all, string message, object arg = null)
        {
            foreach (MonoBehaviour mb in all)
            {
                if (Running(mb))
                {
                    Call(mb, message, arg);
                }
            }
        }

        internal static void Guard(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Exceptions.Add(inner);
                Debug.LogError(inner.ToString());
            }
        }

        internal static bool Call(object target, string method, object arg)
        {
            Type type = target.GetType();
            string key = type.FullName + "." + method;
            if (!sMethods.TryGetValue(key, out MethodInfo mi))
            {
                for (Type t = type; t != null && mi == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == method && m.GetParameters().Length <= 1 && !m.IsGenericMethod)
                        {
                            mi = m;
                            break;
                        }
                    }
                }
                sMethods[key] = mi;
            }
            if (mi == null)
            {
                return false;
            }
            object[] args = mi.GetParameters().Length == 0 ? null : new[] { ConvertArg(arg, mi.GetParameters()[0].ParameterType) };
            Guard(() =>
            {
                object result = mi.Invoke(target, args);
                if (result is System.Collections.IEnumerator routine && target is MonoBehaviour mb)
                {
                    mb.StartCoroutine(routine);
                }
            });
            return true;
        }

        static object ConvertArg(object arg, Type type)
        {
            if (arg == null || type.IsInstanceOfType(arg))
            {
                return arg;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, arg.ToString());
            }
            return Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        internal static void Activate(MonoBehaviour mb)
        {
            if (!mb.mAwoken)
            {
                mb.mAwoken = true;
                Call(mb, "Awake", null);
            }
            if (mb.enabled && !mb.mEnabledCalled && !mb.mDestroyed && mb.gameObject.activeInHierarchy)
            {
                mb.mEnabledCalled = true;
                Call(mb, "OnEnable", null);
            }
        }

        internal static void Deactivate(MonoBehaviour mb)
        {
            if (mb.mEnabledCalled)
            {
                mb.mEnabledCalled = false;
                Call(mb, "OnDisable", null);
            }
        }

        internal static void Kill(MonoBehaviour mb)
        {
            if (mb.mAwoken)
            {
                Call(mb, "OnDestroy", null);
            }
            mb.StopAllCoroutines();
            mb.mInvokes.Clear();
            sBehaviours.Remove(mb);
        }

        internal static void RefreshActive(GameObject go)
        {
            if (go.mBuilding || go.mDestroyed)
            {
                return;
            }
            bool now = go.activeInHierarchy;
            if (now != go.mWasActive)
            {
                go.mWasActive = now;
                foreach (Component c in go.mComponents.ToArray())
                {
                    if (c is MonoBehaviour mb)
                    {
                        if (now)
                        {
                            Activate(mb);
                        }
                        else
                        {
                            Deactivate(mb);
                            mb.StopAllCoroutines();
                            mb.mInvokes.Clear();
                        }
                    }
                }
            }
            foreach (Transform child in go.transform.mChildren.ToArray())
            {
                RefreshActive(child.gameObject);
            }
        }
    }
}
