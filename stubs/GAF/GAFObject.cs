// Stand-in for the Flash-animation player's object: a part of a clip that can be shown or hidden.
using UnityEngine;

namespace GAF.Objects
{
    public class GAFObject : MonoBehaviour
    {
    }
}
