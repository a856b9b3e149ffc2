// Stand-in for the UI toolkit's EventDelegate: a callback, or a method of a target called by name.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    private Callback mCallback;
    private MonoBehaviour mTarget;
    private string mMethodName;
    private object[] mParameters;

    public EventDelegate(Callback callback)
    {
        mCallback = callback;
    }

    public EventDelegate(MonoBehaviour target, string methodName, params object[] parameters)
    {
        mTarget = target;
        mMethodName = methodName;
        mParameters = parameters;
    }

    public void Execute()
    {
        if (mCallback != null)
        {
            mCallback();
            return;
        }
        // An unknown method name gives a null method and throws at the Invoke, whereas NGUI's
        // EventDelegate skips a delegate it cannot resolve.
        MethodInfo method = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method.Invoke(mTarget, mParameters);
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate d in list.ToArray())
        {
            d.Execute();
        }
    }
}
