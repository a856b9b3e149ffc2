// Stand-in for the sign-in/billing SDK: object its native side sends messages to.
using UnityEngine;

namespace SG
{
    public class SGUReceiver : MonoBehaviour
    {
        public void Logout()
        {
            SGU.SignOut();
        }
    }
}
