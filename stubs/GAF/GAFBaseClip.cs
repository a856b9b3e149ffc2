// Stand-in for the Flash-animation player's base clip: the frame it shows.
using UnityEngine;

namespace GAFInternal.Core
{
    public class GAFBaseClip : MonoBehaviour
    {
        public uint internalFrameNumber { get; set; }
    }
}
