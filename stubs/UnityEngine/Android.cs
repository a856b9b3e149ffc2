// Stand-in for Unity's Android bridge: no Android package is installed here, so lookups of one answer null.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public T Call<T>(string methodName, params object[] args) where T : class
        {
            return methodName == "getLaunchIntentForPackage" ? null : new AndroidJavaObject() as T;
        }

        public void Call(string methodName, params object[] args)
        {
        }

        public T GetStatic<T>(string fieldName) where T : class
        {
            return new AndroidJavaObject() as T;
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }
    }
}

namespace UnityEngine.UI
{
    internal static class Namespace
    {
    }
}
