/*
 * A coin change: amount, UIMenuAnimation resource kind, world start position.
 */
using UnityEngine;

public class TCoinDiff
{
    public int DiffValue;
    public UIMenuAnimation.ERes Res;
    public Vector3 WorldStartPoint;
}
