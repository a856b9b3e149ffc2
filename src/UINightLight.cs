using UnityEngine;

public class UINightLight : UIGameBase<UINightLight>
{
    public void OnDanceEnd()
    {
    }
}
