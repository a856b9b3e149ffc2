/*
 * Runs the show and hide cycle shared by all screens, with one static instance per screen type.
 * Get creates a missing screen and leaves it hidden. Setting Visible to true activates the screen
 * and runs InitData and OnShow. Setting it to false runs OnHide, can stop voice, and then either
 * destroys the screen or only deactivates it. A screen held as UI2D's TempUI is always kept rather
 * than destroyed.
 */
using UnityEngine;

/// <summary>
/// Base of every screen: one instance per type, loaded from Prefab/UI/&lt;type name&gt; under UI2D's root on
/// first use. InitComponent runs once; InitData and OnShow run on every show.
/// </summary>
public class UIBase<T> : MonoBehaviour where T : UIBase<T>
{
    private const string TEXT_LABEL_PREFIX = "Text";
    /// <summary>
    /// Static in a generic class, so each screen type T has its own instance.
    /// </summary>
    private static T mInstance;

    protected bool DestroyWhenHide = true;
    protected bool StopVoicWhenHide;

    public static T Get
    {
        get
        {
            if (mInstance == null)
            {
                create();
                // A screen created through Get stays inactive and gets neither InitData nor
                // OnShow; only setting Visible to true runs them.
                mInstance.gameObject.SetActive(false);
            }
            return mInstance;
        }
    }

    public static bool Visible
    {
        get
        {
            // Reading Visible never creates the screen, and it reads false after the screen has
            // been destroyed because mInstance is null then.
            return mInstance != null && mInstance.gameObject.activeSelf;
        }
        set
        {
            if (value)
            {
                if (mInstance == null)
                {
                    create();
                }
                // Showing a screen that is already visible runs InitData and OnShow again.
                mInstance.gameObject.SetActive(true);
                mInstance.InitData();
                mInstance.OnShow();
            }
            else if (Visible)
            {
                mInstance.hide();
            }
        }
    }

    private static void create()
    {
        GameObject go = Instantiate(ResourceMgr.Get.Load(typeof(T).Name));
        go.transform.SetParent(UI2D.Get.transform);
        go.transform.localScale = Vector3.one;
        mInstance = go.GetComponent<T>();
        mInstance.InitComponent();
    }

    private void hide()
    {
        OnHide();
        if (StopVoicWhenHide)
        {
            AudioMgr.Get.StopVoice();
        }
        // Example: with the default DestroyWhenHide, hiding destroys the screen, and the next show
        // loads the prefab again and reruns InitComponent. A screen that clears DestroyWhenHide,
        // or is the TempUI, is only deactivated and keeps its state.
        if (DestroyWhenHide && UI2D.Get.TempUI != this)
        {
            Destroy(gameObject);
            mInstance = null;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Labels named Text&lt;id&gt; show the text of that id in the current language.
    /// </summary>
    public void InitDefaultText(GameObject go)
    {
        foreach (UILabel label in go.GetComponentsInChildren<UILabel>(true))
        {
            int id;
            // Example: a label named "Text1003" gets text id 1003. "TextTitle" fails the parse and
            // is left unchanged.
            if (label.name.StartsWith(TEXT_LABEL_PREFIX) && int.TryParse(label.name.Substring(TEXT_LABEL_PREFIX.Length), out id))
            {
                label.text = TextConst.S(id);
            }
        }
        InitText();
    }

    protected virtual void InitComponent()
    {
    }

    protected virtual void InitData()
    {
    }

    protected virtual void InitText()
    {
    }

    protected virtual void OnShow()
    {
    }

    protected virtual void OnHide()
    {
    }
}
