using UnityEngine;

/// <summary>
/// Root of all screens. TempUI is a game left hidden for a quick return; a new one replaces the old.
/// </summary>
public class UI2D : Singleton<UI2D>
{
    private MonoBehaviour mTempUI;

    public MonoBehaviour TempUI
    {
        get
        {
            return mTempUI;
        }
        set
        {
            if (mTempUI != null && mTempUI != value)
            {
                ReleaseTempUI();
            }
            mTempUI = value;
        }
    }

    public bool IsEqualTempUI<T>()
    {
        return mTempUI != null && mTempUI is T;
    }

    public void ReleaseTempUI()
    {
        if (mTempUI != null)
        {
            Destroy(mTempUI.gameObject);
        }
        mTempUI = null;
    }
}
