using UnityEngine;

/// <summary>
/// A dialog's open and close; closing hides the dialog's screen.
/// </summary>
public class Popup : MonoBehaviour
{
    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
