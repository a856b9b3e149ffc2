// Stand-in for the UI toolkit's UIToggle: an on/off state, exclusive within a radio group.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public static UIToggle current;
    private static readonly List<UIToggle> sEnabled = new List<UIToggle>();

    public int group;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    private bool mValue;

    public bool value
    {
        get { return mValue; }
        set { Set(value, true); }
    }

    public void Set(bool state, bool notify)
    {
        if (mValue == state)
        {
            return;
        }
        if (state && group != 0)
        {
            foreach (UIToggle t in sEnabled.ToArray())
            {
                if (t != this && t.group == group)
                {
                    t.Set(false, notify);
                }
            }
        }
        mValue = state;
        if (notify)
        {
            UIToggle previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }

    private void OnEnable()
    {
        sEnabled.Add(this);
    }

    private void OnDisable()
    {
        sEnabled.Remove(this);
    }

    private void OnClick()
    {
        if (enabled && gameObject.activeInHierarchy)
        {
            value = group != 0 || !mValue;
        }
    }
}
