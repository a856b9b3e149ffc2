/*
 * Forwards OnDanceEnd to the UINightLight singleton, so a callback on this object can end the
 * dance.
 */
using UnityEngine;

public class UINightLightSuccess : MonoBehaviour {

    //===================================================================================

    public void OnDanceEnd() {

        UINightLight.Get.OnDanceEnd();
    }
    //===================================================================================
}
