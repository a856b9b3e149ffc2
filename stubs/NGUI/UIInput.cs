// Stand-in for the UI toolkit's UIInput: a text field's value.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public string value = "";
}
