/*
 * Each overload clears onChange before adding, which also drops callbacks set elsewhere; the
 * second builds its delegate from a target, a method name and an int argument.
 */
using UnityEngine;

/// <summary>
/// Toggle helpers: one change callback per toggle.
/// </summary>
public static class UIToggleExt
{
    public static void SetCallback(this UIToggle toggle, EventDelegate.Callback callback)
    {
        toggle.onChange.Clear();
        toggle.onChange.Add(new EventDelegate(callback));
    }

    public static void SetCallback(this UIToggle toggle, MonoBehaviour target, string methodName, int param)
    {
        toggle.onChange.Clear();
        toggle.onChange.Add(new EventDelegate(target, methodName, param));
    }
}
