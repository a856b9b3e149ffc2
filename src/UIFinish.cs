/*
 * A UIBase screen whose Close only hides it by clearing Visible.
 */
using UnityEngine;

public class UIFinish : UIBase<UIFinish>
{
    public void Close()
    {
        Visible = false;
    }
}
