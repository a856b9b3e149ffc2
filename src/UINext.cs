/*
 * Drives a dialog with Close and Next buttons. SetNext stores a restart callback and a close
 * callback, then sets Visible. Each button runs its stored callback, if one was given, and then
 * clears Visible.
 */
using UnityEngine;

public class UINext : UIBase<UINext> {
    UINextComponent mComponent;
    Popup                   mPopup;
    EventDelegate.Callback  mFuncRestart;
    EventDelegate.Callback  mFuncClose;

	protected override void InitComponent()
	{
		// Both components are read from this same GameObject, and the buttons are wired once here.
		mComponent  = this.gameObject.GetComponent<UINextComponent>();
        mPopup      = this.gameObject.GetComponent<Popup>();

        mPopup.Open();

        mComponent.ButtonClose.SetCallback(OnClose);
        mComponent.ButtonNext.SetCallback(OnNext);
	}

    protected override void OnShow()
    {
        // Invoke finds the method by its string name, so renaming showMask breaks this call
        // without a compile error; the mask turns on 0.2 seconds after showing.
        Invoke("showMask", 0.2f);
    }

    private void showMask()
    {
        mComponent.Mask.SetActive(true);
    }

    public void OnClose()
    {
        if (mFuncClose != null)
        {
            mFuncClose();
        }
        
        Visible = false;
    }

    public void OnNext()
    {
        if (mFuncRestart != null)
        {
            mFuncRestart();
        }

        Visible = false;
    }

    /// <summary>
    /// Either callback may be null; its button then only hides the dialog.
    /// </summary>
    public void SetNext(EventDelegate.Callback funcRestart, EventDelegate.Callback funcClose)
    {
        mFuncRestart    = funcRestart;
        mFuncClose      = funcClose;
        Visible         = true;
    }
}
