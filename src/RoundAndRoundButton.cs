/*
 * Inspector links to one button's drag-drop item and its sprite.
 */
using UnityEngine;

public class RoundAndRoundButton : MonoBehaviour
{
    public UIDragDropItem DragDropItem;
    public UISprite SpriteItem;
}
