using UnityEngine;

/// <summary>
/// A manager that lives on its own object, created on first use.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    private static T mInstance;

    public static T Get
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                mInstance = go.AddComponent<T>();
                mInstance.OnInit();
            }
            return mInstance;
        }
    }

    protected virtual void OnInit()
    {
    }
}
