// Stand-in for Unity's GameObject: the engine is not available here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mActive = true;
        internal bool mWasActive;
        internal bool mBuilding;

        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool building)
        {
            this.name = name;
            mBuilding = building;
            transform = new Transform();
            transform.mGameObject = this;
            mComponents.Add(transform);
            if (!building)
            {
                EngineLoop.sObjects.Add(this);
                mWasActive = true;
            }
        }

        public bool activeSelf
        {
            get { return mActive; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (mDestroyed || mBuilding)
                {
                    return false;
                }
                return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (mActive == value)
            {
                return;
            }
            mActive = value;
            EngineLoop.RefreshActive(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.mGameObject = this;
            mComponents.Add(c);
            if (c is MonoBehaviour mb && !mBuilding)
            {
                EngineLoop.sBehaviours.Add(mb);
                if (activeInHierarchy)
                {
                    EngineLoop.Activate(mb);
                }
            }
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                EngineLoop.Deactivate(mb);
                EngineLoop.Kill(mb);
            }
            mComponents.Remove(c);
            c.mDestroyed = true;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in mComponents)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in mComponents)
            {
                if (c is T t)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null)
                {
                    return c;
                }
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            collect(list, includeInactive);
            return list.ToArray();
        }

        void collect<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            list.AddRange(GetComponents<T>());
            foreach (Transform child in transform.mChildren)
            {
                child.gameObject.collect(list, includeInactive);
            }
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        public bool SendMessage(string methodName, object value)
        {
            bool found = false;
            foreach (Component c in mComponents.ToArray())
            {
                if (c is MonoBehaviour && EngineLoop.Call(c, methodName, value))
                {
                    found = true;
                }
            }
            return found;
        }

        public static GameObject Find(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            foreach (GameObject go in EngineLoop.sObjects.ToArray())
            {
                if (go.name != parts[0] || !go.activeInHierarchy)
                {
                    continue;
                }
                Transform t = parts.Length == 1 ? go.transform : go.transform.Find(path.Trim('/').Substring(parts[0].Length + 1));
                if (t != null && t.gameObject.activeInHierarchy)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        internal void DestroyNow()
        {
            if (mDestroyed)
            {
                return;
            }
            mActive = false;
            EngineLoop.RefreshActive(this);
            foreach (Transform child in transform.mChildren.ToArray())
            {
                child.gameObject.DestroyNow();
            }
            foreach (Component c in mComponents.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    EngineLoop.Kill(mb);
                }
                c.mDestroyed = true;
            }
            transform.SetParent(null);
            EngineLoop.sObjects.Remove(this);
            mDestroyed = true;
        }
    }
}
