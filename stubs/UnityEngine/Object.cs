// Stand-in for Unity's Object: the engine is not available here.
namespace UnityEngine
{
    public class Object
    {
        internal bool mDestroyed;

        public string name { get; set; }

        internal static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.mDestroyed;
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b))
            {
                return Alive(a) == Alive(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go)
            {
                return Prefab.Instantiate(go);
            }
            return original;
        }

        public static void Destroy(Object o)
        {
            if (o is GameObject go)
            {
                go.DestroyNow();
            }
            else if (o is Component c)
            {
                c.gameObject.RemoveComponent(c);
            }
            else if (!ReferenceEquals(o, null))
            {
                o.mDestroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object o)
        {
        }
    }
}
