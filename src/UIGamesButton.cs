/*
 * Small-view counterpart of the big frame. LockKind shows the coin group or a lock or quest sprite
 * at a fixed size, and ShakeCoin shakes whichever coin buttons are active.
 */
using UnityEngine;
using DG.Tweening;

public class UIGamesButton : MonoBehaviour
{
    private const string LOCK_SPRITENAME = "Lock";
    private const string QUEST_SPRITENAME = "Quest";

    private static Vector2 LOCK_SIZE = new Vector2(100, 100);
    private static Vector2 QUEST_SIZE = new Vector2(42, 120);

    private const float SHAKE_DURATION = 1.0f;
    private const float SHAKE_STRENGTH = 10.0f;
    private const float SHAKE_DELAY = 0.5f;

    public UISprite SpriteThumbnail;
    public UILabel LabelName;

    public UISprite SpriteLock;
    public UIButton ButtonSilver;
    public UIButton ButtonGold;
    public GameObject GameObjectCoinGroup;

    EGameLock mLockKind;
    public EGameLock LockKind
    {
        get
        {
            return mLockKind;
        }

        set
        {
            mLockKind = value;

            // Login uses the Lock sprite at 100 by 100 and Quest the Quest sprite at 42 by 120,
            // while Coin shows only the coin group. Play, Pay and any other kind hide both.
            switch( mLockKind )
            {
                case EGameLock.Login:
                    GameObjectCoinGroup.SetActive(false);
                    SpriteLock.gameObject.SetActive(true);
                    SpriteLock.spriteName = LOCK_SPRITENAME;
                    SpriteLock.width = (int)LOCK_SIZE.x;
                    SpriteLock.height = (int)LOCK_SIZE.y;
                    break;

                case EGameLock.Coin:
                    GameObjectCoinGroup.SetActive(true);
                    SpriteLock.gameObject.SetActive(false);
                    break;

                case EGameLock.Quest:
                    GameObjectCoinGroup.SetActive(false);
                    SpriteLock.gameObject.SetActive(true);
                    SpriteLock.spriteName = QUEST_SPRITENAME;
                    SpriteLock.width = (int)QUEST_SIZE.x;
                    SpriteLock.height = (int)QUEST_SIZE.y;
                    break;

                default:
                    GameObjectCoinGroup.SetActive(false);
                    SpriteLock.gameObject.SetActive(false);
                    break;
            }
        }
    }

    /// <summary>
    /// Each active coin button gets the same 1 s shake after a 0.5 s delay, so both move together.
    /// </summary>
    public void ShakeCoin()
    {
        if(ButtonSilver.gameObject.activeSelf)
        {
            ButtonSilver.transform.DOShakePosition(SHAKE_DURATION, SHAKE_STRENGTH).SetDelay(SHAKE_DELAY);
        }

        if(ButtonGold.gameObject.activeSelf)
        {
            ButtonGold.transform.DOShakePosition(SHAKE_DURATION, SHAKE_STRENGTH).SetDelay(SHAKE_DELAY);
        }
    }
}
