using UnityEngine;

public class UILobby : UIBase<UILobby>
{
    public void OnGameAndVideo()
    {
    }
}
