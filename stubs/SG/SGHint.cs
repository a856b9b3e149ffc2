// Stand-in for the sign-in/billing SDK: hint popup.
using UnityEngine;

namespace SG
{
    public class SGHint
    {
        public static SGHint Get { get; } = new SGHint();

        public void ShowHint(int textId)
        {
            Debug.Log("SG hint " + textId);
        }
    }
}
