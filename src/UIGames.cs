/*
 * Drives the game-selection screen. It filters GameData.StageData by the current page into
 * mNowStageData, gives each stage one big frame (grown on demand) and one of twelve fixed small
 * frames, and maps each stage ID to its list index in mIDToIndex. Button callbacks carry the stage
 * ID, look up that index, and route to play, coin, pay or info handlers. SetButtonLock derives
 * each frame's lock state from login status, stage records and prices. Starting a game waits in a
 * coroutine, loads the matching UI prefab by ID, then openGame shows it, records the last scene
 * and hides this screen.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SG;

public class UIGames : UIBase<UIGames>
{
    const string PATH_SUB_BIGFRAME = "Prefab/UI/Sub/GameFrame_02";
    const string PATH_SUB_BIGCELL = "Prefab/UI/Sub/GameBigCell";
    const string SUB_STAGETAB = "Prefab/UI/Sub/StageTab";
    /// <summary>
    /// Number of small frames built once in InitComponent, so the small view holds at most this
    /// many stages of a page.
    /// </summary>
    const int MAX_CELL_GAMES = 12;

    UIGamesComponent mComponent;

    /// <summary>
    /// Small-view frames, created once and reused for every page; only the first
    /// mNowStageData.Count are active.
    /// </summary>
    List<UIGamesButton> mGameSmallFrams;

    /// <summary>
    /// Big-view frames, added by createFrame and never removed; index i always matches
    /// mNowStageData[i].
    /// </summary>
    List<UIGamesBigFrame> mGameBigFrams;

    /// <summary>
    /// Stages of the current page, kept in GameData.StageData order.
    /// </summary>
    List<TStageData> mNowStageData;

    /// <summary>
    /// Stage ID to index in mNowStageData and both frame lists; rebuilt by initFrameData for each
    /// page.
    /// </summary>
    Dictionary<int, int> mIDToIndex;

    List<SeasonTab> mTabList;

    bool mIsBigView;

    /// <summary>
    /// Its integer value is compared with TStageData.Kind to pick the page's stages.
    /// </summary>
    EUIGamesPage mPage;

    GameObject mGameFramePrefab;

    /// <summary>
    /// The setter only rewires the shared drag area to one scroll view and swaps the scale button
    /// sprite; activating the views is left to init and OnScale.
    /// </summary>
    public bool IsBigView
    {
        get
        {
            return mIsBigView;
        }

        set
        {
            mIsBigView = value;

            if (value)
            {
                mComponent.DragScrollView.scrollView = mComponent.ScrollViewBig;
                mComponent.ButtonScale.SetSprite("Less");
            }
            else
            {
                mComponent.DragScrollView.scrollView = mComponent.ScrollViewSmall;
                mComponent.ButtonScale.SetSprite("Plus");
            }
        }
    }

    /// <summary>
    /// Loads the three prefabs, creates one tab per GameData.StageTabeData entry and the fixed
    /// small-frame set, then calls init, which needs both.
    /// </summary>
    protected override void InitComponent()
    {
        DestroyWhenHide = false;
        mComponent = gameObject.GetComponent<UIGamesComponent>();

        mComponent.ButtonHome.SetCallback(OnHome);
        mComponent.ButtonScale.SetCallback(OnScale);

        mGameFramePrefab = Resources.Load(PATH_SUB_BIGFRAME) as GameObject;
        GameObject gameCellPrefab = Resources.Load(PATH_SUB_BIGCELL) as GameObject;
        GameObject tabPrefab = Resources.Load(SUB_STAGETAB) as GameObject;

        mTabList = new List<SeasonTab>();
        for (int i = 0; i < GameData.StageTabeData.Length; i++)
        {
            GameObject go = GameObject.Instantiate(tabPrefab);
            go.name = "Tab" + i;
            go.transform.SetParent(mComponent.GridTab.transform);
            go.transform.localScale = Vector3.one;

            SeasonTab tab = go.GetComponent<SeasonTab>();
            tab.LabelName.text = GameData.StageTabeData[i].Name;

            // Each tab passes its own index to OnTab, which turns it into a page.
            tab.ToggleTab.SetCallback(this, "OnTab", i);
            mTabList.Add(tab);
        }

        GameObject cell = GameObject.Instantiate(gameCellPrefab);
        cell.transform.SetParent(mComponent.ScrollViewSmall.transform);
        // The cell lays the small frames out itself; the returned list is kept and reused across
        // pages.
        mGameSmallFrams = cell.GetComponent<UIGamesBigCell>().CreateGameFrames(MAX_CELL_GAMES);

        init();
    }

    /// <summary>
    /// Reapplies TextConst texts for the current page, returning early if called before the
    /// component or stage list exists.
    /// </summary>
    protected override void InitText()
    {
        if(mComponent == null)
        {
            return;
        }

        if(mNowStageData == null)
        {
            return;
        }

        for(int i = 0; i < mNowStageData.Count; i++)
        {
            mGameBigFrams[i].LabelName.text = TextConst.S(mNowStageData[i].Title);
            // A SubTitle of 0 means no subtitle, so the label is hidden.
            if(mNowStageData[i].SubTitle != 0)
            {
                mGameBigFrams[i].LabelSubTitle.gameObject.SetActive(true);
                mGameBigFrams[i].LabelSubTitle.text = TextConst.S(mNowStageData[i].SubTitle);
            }
            else
            {
                mGameBigFrams[i].LabelSubTitle.gameObject.SetActive(false);
            }

            mGameBigFrams[i].LabelDescription.text = TextConst.S(mNowStageData[i].Description);
            mGameSmallFrams[i].LabelName.text = mGameBigFrams[i].LabelName.text;
        }
    }

    /// <summary>
    /// On every show it starts the music, attaches the menu at this panel's depth, resets default
    /// texts and recomputes lock states from current login and records.
    /// </summary>
    protected override void OnShow()
    {
        AudioMgr.Get.PlayMusic(mComponent.BGM);

        UIMenu.Get.SetParnet(transform, mComponent.Panel.depth, true);

        InitDefaultText(this.gameObject);

        SetButtonLock();
    }


    /// <summary>
    /// Starts on the VideoGame page in big view, builds that page, resets the product-list state
    /// and then issues SGU.GetProductList.
    /// </summary>
    void init()
    {
        IsBigView = true;
        mPage = EUIGamesPage.VideoGame;

        mNowStageData        = new List<TStageData>();
        mIDToIndex           = new Dictionary<int, int>();

        mGameBigFrams = new List<UIGamesBigFrame>();
 
        mComponent.ScrollViewBig.gameObject.SetActive(true);
        mComponent.ScrollViewSmall.gameObject.SetActive(false);

        initPage();

        // Reset before the request so matches from earlier lists don't count.
        plCount = 0;
        listDone = false;

        SGU.GetProductList("");

        // With fewer than two tabs the tab bar is hidden and the big scroll view moved to local y
        // 0, keeping its x.
        if (mTabList.Count < 2)
        {
            mComponent.UITab.SetActive(false);
            mComponent.ScrollViewBig.transform.localPosition = new Vector3(mComponent.ScrollViewBig.transform.localPosition.x, 0, 0);
        }
    }

    /// <summary>
    /// Order matters: createFrame needs the filtered stage count, and initFrameData indexes frames
    /// that createFrame just ensured exist.
    /// </summary>
    void initPage()
    {
        getNowStage();

        createFrame();
        initFrameData();
    }

    /// <summary>
    /// Keeps stages whose Kind equals the page's integer value, e.g. a page with value 2 keeps
    /// every stage with Kind 2.
    /// </summary>
    void getNowStage()
    {
        mNowStageData.Clear();
        int curPage = (int)mPage;

        for (int i = 0; i < GameData.StageData.Length; i++)
        {
            if (GameData.StageData[i].Kind != curPage)
            {
                continue;
            }

            mNowStageData.Add(GameData.StageData[i]);
        }
    }

    /// <summary>
    /// Hides every big frame, re-enables the first Count and instantiates any shortfall. With 5
    /// frames and 8 stages, all 5 are shown and 3 are added; with 5 frames and 3 stages, frames 0
    /// to 2 show and 3 to 4 stay hidden.
    /// </summary>
    void createFrame()
    {
        int nowStageDataCount = mNowStageData.Count;

        for (int i = 0; i < mGameBigFrams.Count; i++)
        {
            mGameBigFrams[i].gameObject.SetActive(false);
        }

        if (mGameBigFrams.Count >= nowStageDataCount)
        {
            for (int i = 0; i < nowStageDataCount; i++)
            {
                mGameBigFrams[i].gameObject.SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < mGameBigFrams.Count; i++)
            {
                mGameBigFrams[i].gameObject.SetActive(true);
            }

            int creatFrameCount = nowStageDataCount - mGameBigFrams.Count;
            for (int i = 0; i < creatFrameCount; i++)
            {
                GameObject newFrame = GameObject.Instantiate(mGameFramePrefab);
                newFrame.transform.SetParent(mComponent.ScrollViewBig.transform);
                newFrame.transform.localScale = Vector3.one;

                UIGamesBigFrame bigFrameComponent = newFrame.GetComponent<UIGamesBigFrame>();
                mGameBigFrams.Add(bigFrameComponent);
            }
        }
    }

    /// <summary>
    /// Binds stage i to frame index i in both lists: names, sprites, texts, and callbacks that pass
    /// the stage ID. It also records ID to index and hides small frames past the stage count.
    /// </summary>
    void initFrameData()
    {
        mIDToIndex.Clear();
        for (int i = 0; i < MAX_CELL_GAMES; i++)
        {
            mGameSmallFrams[i].gameObject.SetActive(i < mNowStageData.Count);
        }

        for (int i = 0; i < mNowStageData.Count; i++)
        {
            int id = mNowStageData[i].ID;
            mGameBigFrams[i].name = "Game" + id;
            mGameSmallFrams[i].name = mGameBigFrams[i].name;
            mGameSmallFrams[i].SpriteThumbnail.spriteName = mNowStageData[i].Thumbnail;
            mGameSmallFrams[i].LabelName.text = TextConst.S(mNowStageData[i].Title);
            mGameSmallFrams[i].ButtonSilver.SetCallback(this, "OnSilver", id);
            mGameSmallFrams[i].ButtonGold.SetCallback(this, "OnGold", id);
            // The gold button appears only when the stage's Gold price is above zero.
            mGameSmallFrams[i].ButtonGold.gameObject.SetActive(mNowStageData[i].Gold > 0);

            mGameBigFrams[i].ButtonPlay.SetCallback(this, "OnGames", id);
            mGameBigFrams[i].ButtonLock.SetCallback(this, "OnLock", id);

            mGameBigFrams[i].ButtonSilver.SetCallback(this, "OnSilver", id);
            mGameBigFrams[i].ButtonSilver.SetLabel(string.Format("{0}", mNowStageData[i].Silver));

            // A Description of 0 means no extra info, so the info button is hidden and gets no
            // callback.
            if (mNowStageData[i].Description == 0)
            {
                mGameBigFrams[i].ButtonMoreInfo.gameObject.SetActive(false);
            }
            else
            {
                mGameBigFrams[i].ButtonMoreInfo.gameObject.SetActive(true);
                mGameBigFrams[i].ButtonMoreInfo.SetCallback(this, "OnMoreInfo", id);
            }

            // Deselects the frame and collapses its description so a reused frame doesn't keep
            // state from the previous page.
            mGameBigFrams[i].ToggleFrame.Set(false, false);
            UIToggle tmpToggle = mGameBigFrams[i].ButtonMoreInfo.gameObject.GetComponent<UIToggle>();
            tmpToggle.value = false;
            mGameBigFrams[i].GameObjectDescriptionGroup.SetActive(false);

            mGameBigFrams[i].SpriteThumbnail.spriteName = mNowStageData[i].Thumbnail;
            mGameBigFrams[i].LabelName.text = TextConst.S(mNowStageData[i].Title);

            if (mNowStageData[i].SubTitle != 0)
            {
                mGameBigFrams[i].LabelSubTitle.gameObject.SetActive(true);
                mGameBigFrams[i].LabelSubTitle.text = TextConst.S(mNowStageData[i].SubTitle);
            }
            else
            {
                mGameBigFrams[i].LabelSubTitle.gameObject.SetActive(false);
            }

            mGameBigFrams[i].LabelDescription.text = TextConst.S(mNowStageData[i].Description);
            // Dictionary.Add throws if the same ID appears twice within one page.
            mIDToIndex.Add(id, i);
        }


        StartCoroutine(ScrollViewReposition());
    }

    /// <summary>
    /// Waits 0.1 s, then lays out the big view's UIGrid and resets the scroll view to its start
    /// position.
    /// </summary>
    IEnumerator ScrollViewReposition()
    {
        yield return new WaitForSeconds(0.1f);
        UIGrid grid = mComponent.ScrollViewBig.gameObject.GetComponent<UIGrid>();

        grid.Reposition();
        mComponent.ScrollViewBig.ResetPosition();
    }

    /// <summary>
    /// ID of the game being opened. WaitToggleChange sets it, and openGame reads it later as the
    /// load callback.
    /// </summary>
    int  selectGameID;
    /// <summary>
    /// After the delay, maps the stage ID to a UI prefab to load; an ID with no mapping loads
    /// nothing. Difficulty variants share one prefab, e.g. 10, 16 and 17 all load UIMemoryGame, and
    /// openGame picks the level.
    /// </summary>
    IEnumerator WaitToggleChange(int id, float sec)
    {
        yield return new WaitForSeconds(sec);

        string prefabName = string.Empty;
        selectGameID = id;

        switch (id)
        {
            case 1:
                prefabName = "UIHopToIt";
                break;
            case 2:
                prefabName = "UIWhichFish";
                break;
            case 3:
                prefabName = "UIHouseHunt";
                break;
            case 4:
                prefabName = "UIQuackSnacks";
                break;
            case 5:
                prefabName = "UINightLight";
                break;
            case 6:
                prefabName = "UISoundsLikeFun";
                break;
            case 7:
                prefabName = "UIRoundAndRound";
                break;
            case 8:
                prefabName = "UIPaintSplat";
                break;
            case 9:
                prefabName = "UIShadowShapes";
                break;

            case 10: // Easy
            case 16: // Normal
            case 17: // Hard
                prefabName = "UIMemoryGame";
                break;

            case 11: // Easy
            case 14: // Normal
            case 15: // Hard
                prefabName = "UIPuzzle";
                break;

            case 12:
                prefabName = "UIFishSwish";
                break;

            case 13:
                prefabName = "UIQuacksApples";
                break;
            default:
                prefabName = string.Empty;
                break;
        }

        if (!string.IsNullOrEmpty(prefabName))
        {
            ResourceMgr.Get.LoadUI( prefabName, openGame );
        }
    }

    /// <summary>
    /// Shows the game UI for selectGameID, or starts the memory or puzzle game at the level
    /// matching the ID. The loading screen is hidden in every case, but only a known ID logs the
    /// event, updates the last scene and hides this screen.
    /// </summary>
    void openGame()
    {
        {
            bool can_open = true;

            switch( selectGameID )
            {
                case 1:
                    UIHopToIt.Visible = true;

                    break;
                case 2:
                    UIWhichFish.Visible = true;

                    break;
                case 3:
                    UIHouseHunt.Visible = true;

                    break;
                case 4:
                    UIQuackSnacks.Visible = true;

                    break;
                case 5:
                    UINightLight.Visible = true;

                    break;
                case 6:
                    UISoundsLikeFun.Visible = true;

                    break;
                case 7:
                    UIRoundAndRound.Visible = true;

                    break;
                case 8:
                    UIPaintSplat.Visible = true;

                    break;
                case 9:
                    UIShadowShapes.Visible = true;

                    break;

                case 10: // Easy
                    UIMemoryGame.Get.Play( UIMemoryGame.EMemoryLevel.Easy );
                    break;
                case 16: // Normal
                    UIMemoryGame.Get.Play( UIMemoryGame.EMemoryLevel.Normal );
                    break;
                case 17: // Hard
                    UIMemoryGame.Get.Play( UIMemoryGame.EMemoryLevel.Hard );
                    break;

                case 11: // Easy
                    UIPuzzle.Get.Play( UIPuzzle.EPuzzleLevel.Easy );
                    break;
                case 14: // Normal
                    UIPuzzle.Get.Play( UIPuzzle.EPuzzleLevel.Normal );
                    break;
                case 15: // Hard
                    UIPuzzle.Get.Play( UIPuzzle.EPuzzleLevel.Hard );
                    break;

                case 12:
                    UIFishSwish.Visible = true;
                    break;

                case 13:
                    UIQuacksApples.Visible = true;
                    break;

                default:
                    can_open = false;

                    break;
            }

            UILoading.Visible = false;

            if( can_open )
            {
                Statistic.Get.LogEvent( 11, selectGameID.ToString() );

                // The last scene is rewritten and PlayingSecond reset only when the previous scene
                // was a video or another stage, so relaunching the same stage keeps its play time.
                if (GameData.LastScene.IsVideo || GameData.LastScene.StageID != selectGameID)
                {
                    GameData.LastScene = new TLastScene(true) { StageID = selectGameID, IsVideo = false };
                    GameData.SaveLastScene();
                    GameData.PlayingSecond = 0;
                }

                Visible = false;
            }
        }
    }

    void doLogin()
    {
        SGU.Login();
    }

    /// <summary>
    /// Dialog callback that receives the stage ID as an object. Unknown IDs are ignored, and the
    /// silver button shakes only in big view.
    /// </summary>
    void hintSpendCoin(object gameId)
    {
        int id = Convert.ToInt32(gameId);
        if(!mIDToIndex.ContainsKey(id))
        {
            return;
        }

        int index = mIDToIndex[id];

        if(IsBigView)
        {
            mGameBigFrams[index].ShakeCoin();
        }
    }

    /// <summary>
    /// Selects the frame's toggle, then opens the game after a delay. It waits 0.2 s without the
    /// loading screen when UI2D has a TempUI and the last scene is this stage, otherwise 1.4 s with
    /// the loading screen shown. The ID must be in mIDToIndex, as the indexer throws otherwise.
    /// </summary>
    public void PlayGame(int id)
    {
        int index = mIDToIndex[id];
        mGameBigFrams[index].ToggleFrame.value = true;

        if (UI2D.Get.TempUI != null && GameData.LastScene != null && GameData.LastScene.StageID == id)
        {
            StartCoroutine(WaitToggleChange(id, 0.2f));
        }
        else
        {
            UILoading.Visible = true;
            StartCoroutine(WaitToggleChange(id, 1.4f));
        }
    }

    /*UI*/
    #region UI Logic

    public void OnHome()
    {
        Visible = false;
        UIGameAndVideo.Visible = true;
    }

    /// <summary>
    /// Flips the view and then activates only the matching scroll view.
    /// </summary>
    public void OnScale()
    {
        IsBigView = !IsBigView;

        if (IsBigView)
        {
            mComponent.ScrollViewBig.gameObject.SetActive(true);
            mComponent.ScrollViewSmall.gameObject.SetActive(false);
        }
        else
        {
            mComponent.ScrollViewBig.gameObject.SetActive(false);
            mComponent.ScrollViewSmall.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Ignores calls while this tab's toggle is off. Tab i selects page i + 1 (tab 0 gives the page
    /// with value 1), then rebuilds the frames and lock states.
    /// </summary>
    public void OnTab(int index)
    {
        if (!mTabList[index].ToggleTab.value)
        {
            return;
        }

        int selectTabIndex = index + 1;
        mPage = EnumUtil.IntToEnum<EUIGamesPage>(selectTabIndex);

        initPage();

        SetButtonLock();
    }

    /// <summary>
    /// Stage last handled by OnLock, OnGames or onEachProduct; useMobilePoint reads it afterwards.
    /// </summary>
    TStageData mStageData;
    /// <summary>
    /// Picks how to offer an unlock. If the channel name is "mobilepoint" ignoring case and the
    /// stage has a MobilePoint price, a confirm dialog calls useMobilePoint. Otherwise the pay
    /// screen opens when the stage's ProductID is a shop key, or, outside the China version, also
    /// when Kind is above 1.
    /// </summary>
    public void OnLock(int id)
    {
        if (!GameData.DStageData.ContainsKey(id))
        {
            return;
        }

        mStageData = GameData.DStageData[id];

        if( SGU.GetChannelName().ToLower().Equals("mobilepoint") && mStageData.MobilePoint > 0 )
        {
            UIMessage.Get.ShowMessage(
                TextConst.S(1124),
                 string.Format(TextConst.S(1039), mStageData.MobilePoint.ToString()+TextConst.S(1040), TextConst.S(mStageData.Title)),
                useMobilePoint, null);
        }
        else if( SGSDKData.IsChinaVersion )
        {
            if( GameData.DShopData.ContainsKey(mStageData.ProductID) )
            {
                UIPay.Get.ShowPay(mStageData);
            }
        }
        else
        {
            if( GameData.DShopData.ContainsKey(mStageData.ProductID) )
            {
                UIPay.Get.ShowPay(mStageData);
            }
            else if (mStageData.Kind > 1)
            {
                UIPay.Get.ShowPay(mStageData);
            }
        }
        
    }

    /// <summary>
    /// Resolves a play press in priority order. When logged out, the Login flag chooses between
    /// playing and starting login. When logged in, an open stage or met video flag plays, then a
    /// silver price asks to confirm, then unmet videos name the missing one, and anything else
    /// plays.
    /// </summary>
    public void OnGames(int id)
    {
        if (!GameData.DStageData.ContainsKey(id))
        {
            return;
        }

        TStageData stageData = GameData.DStageData[id];
        mStageData = stageData;
        bool loggedIn = SGSDKData.isLogin;

        if( !loggedIn )
        {
            // open by state
            if( stageData.Login == 0 )
            {
                PlayGame(id);
            }
            // login by state
            else
            {
                doLogin();
            }
        }
        // by stage, unlock or video-view
        else if ( GameData.GameRecord.CheckStageOpen(stageData.ID) || GameData.CheckVideoFlag(ref stageData.VideoOpen))
        {
            PlayGame(id);
        }
        // by coin
        else if (stageData.Silver > 0)
        {
            string question = string.Format(TextConst.S(1130), TextConst.S(stageData.Title));
            UIMessage.Get.ShowMessage(TextConst.S(1124), question, hintSpendCoin, null, id, true);
        }
        // by quest
        else if( stageData.VideoOpen != null && !GameData.CheckVideoFlag(ref stageData.VideoOpen) )
        {
            string video_title = string.Empty;
            // Stops at the first required video missing from the record; the title stays empty if
            // that video has no DVideoData entry.
            for(int i = 0; i < stageData.VideoOpen.Length; i++ )
            {
                if( GameData.GameRecord.Videos == null || !GameData.GameRecord.Videos.ContainsKey(stageData.VideoOpen[i]) )
                {                    
                    if (GameData.DVideoData.ContainsKey(stageData.VideoOpen[i]))
                    {
                        video_title = TextConst.S(GameData.DVideoData[stageData.VideoOpen[i]].Title);
                    }
                    break;
                }
            }

            string question = string.Format(TextConst.S(1123), video_title);
            UIMessage.Get.ShowMessage(TextConst.S(1124), question);
        }
        // by pay
        else
        {
            PlayGame(id);
        }
    }

    /// <summary>
    /// Confirm callback from OnLock: logs the stage's MobilePoint and refreshes lock states.
    /// </summary>
    void useMobilePoint()
    {
        Debug.Log(mStageData.MobilePoint);

        SetButtonLock();
    }

    /// <summary>
    /// Warns when silver is short. Otherwise it asks to confirm, handing TransactionMgr.AskBuyStage
    /// a TSpendCoin built from the ID, 2 and SetButtonLock.
    /// </summary>
    public void OnSilver(int id)
    {
        TStageData stageData = GameData.DStageData[id];

        if (GameData.GameRecord.Silver < stageData.Silver)
        {
            UIHint.Get.ShowHint(TextConst.S(1129), EHint.Warn);
            return;
        }

        string question = string.Format(TextConst.S(1126), stageData.Silver, TextConst.S(stageData.Title));
        TSpendCoin spendCoin = new TSpendCoin(id, 2, SetButtonLock);
        UIMessage.Get.ShowMessage(TextConst.S(1124), question, 
            TransactionMgr.Get.AskBuyStage, null, spendCoin);
    }

    /// <summary>
    /// Same flow for gold with 1 instead of 2; when gold is short, it offers the menu's buy-gold
    /// action instead.
    /// </summary>
    public void OnGold(int id)
    {
        TStageData stageData = GameData.DStageData[id];
        if (GameData.GameRecord.Gold < stageData.Gold)
        {
            UIMessage.Get.ShowMessage(TextConst.S(1127), TextConst.S(1128), 
                UIMenu.Get.OnBuyGold, null);
            return;
        }

        string question = string.Format(TextConst.S(1125), stageData.Gold, TextConst.S(stageData.Title));
        TSpendCoin spendCoin = new TSpendCoin(id, 1, SetButtonLock);
        UIMessage.Get.ShowMessage(TextConst.S(1124), question,
            TransactionMgr.Get.AskBuyStage, null, spendCoin);
    }

    /// <summary>
    /// Reads the info toggle's current value to show or hide the description, giving the title
    /// three lines when open and two when closed.
    /// </summary>
    public void OnMoreInfo(int id)
    {
        if(!mIDToIndex.ContainsKey(id))
        {
            return;
        }

        int index = mIDToIndex[id];
        UIToggle tmpToggle = mGameBigFrams[index].ButtonMoreInfo.gameObject.GetComponent<UIToggle>();
        bool toggleValue = tmpToggle.value;

        mGameBigFrams[index].GameObjectDescriptionGroup.SetActive(toggleValue);

        if (toggleValue)
        {
            mGameBigFrams[index].LabelName.maxLineCount = 3;
        }
        else
        {
            mGameBigFrams[index].LabelName.maxLineCount = 2;
        }
    }

    /// <summary>
    /// Recomputes each stage's lock kind in the same priority as OnGames and copies it to the small
    /// frame. Logged out gives Play or Login by the Login flag. Logged in gives Play for an open
    /// stage or met video flag, then Coin for nonzero Silver, Quest for unmet videos, Pay for
    /// IsLock, and otherwise Play.
    /// </summary>
    public void SetButtonLock()
    {
        for (int i = 0; i < mNowStageData.Count; i++)
        {
            UIGamesBigFrame tmpFrame = mGameBigFrams[i];
            bool isLogin = SGSDKData.isLogin;

            if( !isLogin )
            {
                if( mNowStageData[i].Login == 0 )
                {
                    tmpFrame.LockKind = EGameLock.Play;
                }
                else
                {
                    tmpFrame.LockKind = EGameLock.Login;
                }
            }
            else
            {
                TStageData stageData = mNowStageData[i];
                if( GameData.GameRecord.CheckStageOpen(stageData.ID) || GameData.CheckVideoFlag(ref stageData.VideoOpen) )
                {
                    mGameBigFrams[i].LockKind = EGameLock.Play;
                }
                else if( stageData.Silver != 0 )
                {
                    mGameBigFrams[i].LockKind = EGameLock.Coin;
                }
                else if( stageData.VideoOpen != null && !GameData.CheckVideoFlag(ref stageData.VideoOpen) )
                {
                    tmpFrame.LockKind = EGameLock.Quest;
                }
                else if( stageData.IsLock )
                {
                    tmpFrame.LockKind = EGameLock.Pay;
                }
                else
                {
                    tmpFrame.LockKind = EGameLock.Play;
                }
            }

            mGameSmallFrams[i].LockKind = tmpFrame.LockKind;
        }
    }
    #endregion

    /// <summary>
    /// Product callbacks that matched a stage's shop entry; buying is enabled only if this ends
    /// above zero.
    /// </summary>
    int plCount = 0;
    #region SGDK

    /// <summary>
    /// Buys the shop product for GameData.PurchasingProduct only after a product list ended with at
    /// least one stage match; otherwise nothing happens.
    /// </summary>
    public void buyProductSG()
    {
        if(listDone)
        {
            TShopData shopData = GameData.DShopData[GameData.PurchasingProduct.ID];
            Debug.LogFormat("++++ purchasing id = {0} +++", GameData.PurchasingProduct.ID);
            SGU.Buy(shopData.ProductID);
        }
    }

    bool listDone = false;
	/// <summary>
	/// Matches one store product by exact name. Shop entry 199 takes the pid and returns without
	/// counting. Otherwise the first stage whose shop entry has that name takes the pid and
	/// increments plCount.
	/// </summary>
	public void onEachProduct(string pid, string pname, string price)
    {
        Debug.LogFormat("+++ onEachProduct: pid={0},pname={1},price={2} +++", pid, pname, price );

        Debug.LogFormat("++ mNowStageData.Count = {0} ++ ", mNowStageData.Count);
        if( GameData.DShopData[199].Name.Equals(pname) ) // unlock all
        {
            GameData.DShopData[199].ProductID = pid;
            Debug.LogFormat("!!!!! found unlock all stage data !!!!!!!!!");
            return;
        }

        for( int i = 0; i < GameData.StageData.Length; i++ )
        {
            int id = GameData.StageData[i].ID;
            Debug.LogFormat("++ StageData[{0}].ID = {1} ++", i, id );

            if( GameData.DStageData.ContainsKey(id) )
            {
                mStageData = GameData.DStageData[id];
                if( mStageData.ProductID != 0 )
                {
                    Debug.LogFormat("++ DShopData[{0}].name = {1} ++", mStageData.ProductID, GameData.DShopData[mStageData.ProductID].Name );
                }

                if( mStageData.ProductID != 0 && GameData.DShopData[mStageData.ProductID].Name.Equals( pname ) )
                {
                    GameData.DShopData[mStageData.ProductID].ProductID = pid;
                    Debug.LogFormat("++ found name +++");
                    plCount++;
                    break;
                }
            }
        }

        Debug.LogFormat("++ plcount = {0} +++", plCount);
	}

	/// <summary>
	/// A list that matched only entry 199, or nothing, leaves listDone false.
	/// </summary>
	public void onProductListEnd()
	{
        if( plCount > 0 )
        {
            listDone = true;
        }
	}
	#endregion
}
