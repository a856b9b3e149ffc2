/*
 * Holds one big game frame's widgets. Setting LockKind switches which buttons, coin group and info
 * sprites show, and UIGames sets it and the texts and calls ShakeCoin from its coin prompt.
 */
using UnityEngine;
using DG.Tweening;

public class UIGamesBigFrame : MonoBehaviour
{
    private const string LOCK_SPRITENAME = "LoginLock";
    private const string QUEST_SPRITENAME = "Quest";
    private const string PLAY_SPRITENAME = "Game";

    private const string QUEST_UNSELECT = "quest_01";
    private const string QUEST_SELECT = "quest_02";
    private const string INFO_UNSELECT = "info_01";
    private const string INFO_SELECT = "info_02";

    private static Vector2 LOCK_SIZE = new Vector2(128, 128);
    private static Vector2 QUEST_SIZE = new Vector2(42, 120);

    private const float SHAKE_DURATION = 1.0f;
    private const float SHAKE_STRENGTH = 10.0f;
    private const float SHAKE_DELAY = 0.5f;

    public UIButton ButtonPlay;
    public UIButton ButtonLock;

    public UIButton ButtonSilver;
    public UIButton ButtonGold;

    public UISprite SpriteThumbnail;
    public UILabel LabelName;
    public UILabel LabelSubTitle;
    public UILabel LabelDescription;

    public GameObject GameObjectCoinGroup;
    public GameObject GameObjectDescriptionGroup;
    public UIButton ButtonMoreInfo;
    public UISprite SpriteInfoUnselect;
    public UISprite SpriteInfoSelect;

    public UIToggle ToggleFrame;

    EGameLock mLockKind;
    /// <summary>
    /// Login shows the play button with the lock sprite, Coin adds the coin group, Quest swaps the
    /// info button to quest sprites, and Pay shows only the lock button. Any other kind shows play
    /// with no coin group or lock. Only Login, Coin and Quest reset the info sprites, so Pay and
    /// the default keep whatever info sprites were set before.
    /// </summary>
    public EGameLock LockKind
    {
        get
        {
            return mLockKind;
        }

        set
        {
            mLockKind = value;

            switch(mLockKind)
            {
                case EGameLock.Login:
                    GameObjectCoinGroup.SetActive(false);
                    ButtonLock.gameObject.SetActive(false);
                    ButtonPlay.gameObject.SetActive(true);

                    ButtonPlay.SetSprite(LOCK_SPRITENAME);
                    ButtonMoreInfo.SetSprite(INFO_UNSELECT);
                    // MakePixelPerfect resizes the unselected info sprite to the native size of
                    // the sprite just set.
                    SpriteInfoUnselect.MakePixelPerfect();

                    SpriteInfoSelect.spriteName = INFO_SELECT;
                    break;

                case EGameLock.Coin:
                    GameObjectCoinGroup.SetActive(true);
                    ButtonLock.gameObject.SetActive(false);
                    ButtonPlay.gameObject.SetActive(false);
                    ButtonPlay.gameObject.SetActive(true);

                    ButtonPlay.SetSprite(PLAY_SPRITENAME);
                    ButtonMoreInfo.SetSprite(INFO_UNSELECT);
                    SpriteInfoUnselect.MakePixelPerfect();

                    SpriteInfoSelect.spriteName = INFO_SELECT;
                    break;

                case EGameLock.Quest:
                    GameObjectCoinGroup.SetActive(false);
                    ButtonPlay.gameObject.SetActive(true);
                    
                    ButtonPlay.SetSprite(PLAY_SPRITENAME);
                    ButtonMoreInfo.SetSprite(QUEST_UNSELECT);
                    SpriteInfoUnselect.MakePixelPerfect();

                    SpriteInfoSelect.spriteName = QUEST_SELECT;
                    ButtonLock.gameObject.SetActive(false);
                    break;

                case EGameLock.Pay:
                    GameObjectCoinGroup.SetActive(false);
                    ButtonPlay.gameObject.SetActive(false);
                    ButtonLock.gameObject.SetActive(true);
                    break;

                default:
                    ButtonPlay.gameObject.SetActive(true);
                    ButtonPlay.SetSprite(PLAY_SPRITENAME);
                    GameObjectCoinGroup.SetActive(false);
                    ButtonLock.gameObject.SetActive(false);
                    break;
            }
        }
    }

    /// <summary>
    /// Shakes the silver button for 1 s at strength 10 after a 0.5 s delay. activeSelf checks the
    /// button's own flag, not its parents'.
    /// </summary>
    public void ShakeCoin()
    {
        if(ButtonSilver.gameObject.activeSelf)
        {
            ButtonSilver.transform.DOShakePosition(SHAKE_DURATION, SHAKE_STRENGTH).SetDelay(SHAKE_DELAY);
        }
    }
}
