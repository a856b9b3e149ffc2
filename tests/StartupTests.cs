/*
 * Checks the start sequence up to the lobby (start screen, loading, sign-in and the server's
 * tables and notice), then the lobby's buttons, the tutorial, the back key on each screen and the
 * SDK and store messages sent to named objects. Most tests start with started, which closes the
 * server notice, so later taps reach the lobby. Some tests change process-wide settings (an
 * environment variable, a disk space override, a static call list) and put them back in finally or
 * clear them before use, so other tests are not affected. The checks read screen visibility flags,
 * label text, PlayerPrefs and GameData, and many of them depend on how long Game has been run.
 */
using System.Collections.Generic;
using System.Reflection;
using SG;
using SimpleDiskUtils;
using UnityEngine;
using Xunit;

/// <summary>
/// The start through LobbyStart: start screen, loading, sign-in and the lobby, its buttons, the back key and
/// the SDK's messages.
/// </summary>
public class StartupTests
{
    const string Lobby = "UIGameAndVideo/";
    const string Menu = Lobby + "UIMenu/";

    /// <summary>Starts to the lobby and closes the server's notice.</summary>
    static Game started()
    {
        Game g = new Game().Start();
        Game.Tap("UIMessage/ButtonNo");
        return g;
    }

    /// <summary>
    /// Unity's GameObject.Find only finds active objects, so a hidden object counts as not shown.
    /// </summary>
    static bool shown(string path)
    {
        return GameObject.Find(path) != null;
    }

    [Fact]
    public void StartShowsStartScreenLoadingThenTheLobbyWithKidAndCoins()
    {
        using (Game g = new Game().Start(1f))
        {
            Assert.True(UIStart.Visible);
            // The start screen gives way to loading after about two seconds, and loading gives way
            // to the lobby within seven more.
            Game.Run(2f);
            Assert.True(UILoading.Visible);
            Game.Run(7f);
            Assert.False(UIStart.Visible || UILoading.Visible);
            Assert.Equal("Kid", Game.Text(Lobby + "LabelName"));
            Assert.Equal("Kid_03", Game.Find(Lobby + "ButtonFace").GetComponent<UISprite>().spriteName);
            Assert.Equal("100", Game.Text(Menu + "Silver/LabelSilver"));
            Assert.Equal("30", Game.Text(Menu + "ButtonBuyGold/LabelGold"));
        }
    }

    [Fact]
    public void ServerUpGivesNewerTablesTheRecordItsNoticeAndAnimatedSilver()
    {
        using (Game g = new Game().Start(6f))
        {
            // Polls in 0.1 second steps for up to six seconds until the coin animation appears,
            // then checks its gain.
            for (int i = 0; i < 60 && !shown(Menu + "CoinAnimation"); i++)
            {
                Game.Run(0.1f);
            }
            Assert.Equal("+100", Game.Text(Menu + "CoinAnimation/LabelDiff"));
            Assert.Equal("Silver", Game.Find(Menu + "CoinAnimation").GetComponent<UISprite>().spriteName);
            // With the server up, the server's tables replace the local ones, so stage 7 costs 40
            // here but 50 in the offline tests.
            Assert.Equal(40, GameData.DStageData[7].Silver);
            Assert.Equal("Welcome back! A new stage opens every week.", Game.Text("UIMessage/LabelMessage"));
            Game.Run(2f);
            Assert.False(shown(Menu + "CoinAnimation"));
        }
    }

    [Fact]
    public void ServerDownStillReachesTheLobbyWithLocalTables()
    {
        using (Game g = new Game(server: false).Start())
        {
            Assert.Equal("Kid", Game.Text(Lobby + "LabelName"));
            Assert.Equal(50, GameData.DStageData[7].Silver);
            // Without the server, the lobby shows zero silver and no notice.
            Assert.Equal("0", Game.Text(Menu + "Silver/LabelSilver"));
            Assert.False(UIMessage.Visible);
        }
    }

    [Fact]
    public void OfflineStartReachesTheLobbyOnLocalTablesWithoutSigningIn()
    {
        // The variable is cleared in finally, so later tests in the same process sign in again.
        System.Environment.SetEnvironmentVariable("NO_NETWORK", "1");
        try
        {
            using (Game g = new Game().Start())
            {
                Assert.True(UIGameAndVideo.Visible);
                Assert.False(SGSDKData.isLogin || UIMessage.Visible);
                Assert.Equal(50, GameData.DStageData[7].Silver);
                Assert.Equal("0", Game.Text(Menu + "Silver/LabelSilver"));
            }
        }
        finally
        {
            System.Environment.SetEnvironmentVariable("NO_NETWORK", null);
        }
    }

    [Fact]
    public void FirstStartTutorialSpeaksAndOnlyTheVideoButtonWorks()
    {
        using (Game g = new Game(tutorialDone: false).Start())
        {
            Assert.True(shown(Lobby + "UITutorial/Panel0/Hand"));
            Game.Run(5f);
            // After five seconds each of the five tutorial voices exists under AudioMgr.
            for (int i = 1; i <= 5; i++)
            {
                Assert.True(shown("AudioMgr/tutorial" + i));
            }
            Assert.False(UIMessage.Visible);
            Game.Tap(Lobby + "ButtonGame", 1f);
            Game.Tap(Lobby + "HomeGroup/VideoChannel2", 1f);
            // While the tutorial runs, the game and channel buttons do nothing and only the video
            // button moves on.
            Assert.False(UIGames.Visible || UILobby.Visible);
            Game.Tap(Lobby + "ButtonVideo", 1f);
            // The video step saves its flag and moves the tutorial hand to the video lobby's first
            // panel.
            Assert.Equal(1, PlayerPrefs.GetInt("UITutorialFlag0"));
            Assert.True(shown("UILobby/UITutorial/Panel1/Hand"));
        }
    }

    [Fact]
    public void TutorialEndsWhenItsFirstVideoCloses()
    {
        using (Game g = new Game(tutorialDone: false).Start())
        {
            Game.Tap(Lobby + "ButtonVideo", 1f);
            Game.Tap("UILobby/ButtonVideo");
            Assert.False(TutorialFunction.Get.IsTutorial);
            Game.Tap("UIVideo/ButtonClose");
            // Closing the first video ends the tutorial: all three flags are set and the last one
            // is saved.
            Assert.Equal(new[] { true, true, true }, GameData.UITutorialFlag);
            Assert.Equal(1, PlayerPrefs.GetInt("UITutorialFlag2"));
            Game.Tap("UILobby/ButtonHome");
            Assert.False(shown(Lobby + "UITutorial"));
        }
    }

    [Fact]
    public void VideoOpensTheVideoLobbyAndSavesTheLastScene()
    {
        using (Game g = started())
        {
            Game.Tap(Lobby + "ButtonVideo", 1f);
            Assert.False(UIGameAndVideo.Visible);
            Assert.Equal("Songs", Game.Text("UILobby/LabelChannel"));
            // LastScene is saved as JSON containing the chosen StageID.
            Assert.Contains("\"StageID\":1", PlayerPrefs.GetString("LastScene"));
        }
    }

    [Fact]
    public void ChannelButtonOpensItsChannel()
    {
        using (Game g = started())
        {
            Game.Tap(Lobby + "HomeGroup/VideoChannel2", 1f);
            Assert.Equal("Stories", Game.Text("UILobby/LabelChannel"));
            Assert.Equal(2, GameData.LastScene.StageID);
        }
    }

    [Fact]
    public void ParentCentreShowsTheParentalScreenWithTheMaskAround()
    {
        using (Game g = started())
        {
            Game.Tap(Lobby + "ButtonParentCenter");
            Assert.True(UIParentalLock.Visible && UIMask.Visible);
            Game.Back();
            Assert.False(UIParentalLock.Visible || UIMask.Visible);
            Assert.True(UIGameAndVideo.Visible);
        }
    }

    [Fact]
    public void BackKeyLeavesEachScreenThenAsksToQuit()
    {
        using (Game g = started())
        {
            Game.Tap(Menu + "ButtonSetting");
            // The back key closes each overlay in turn: settings, shop, loading and payment.
            Game.Back();
            Assert.False(UISetting.Visible);
            Game.Tap(Menu + "ButtonBuyGold");
            Game.Back();
            Assert.False(UIShop.Visible);
            UILoading.Visible = true;
            Game.Back();
            Assert.False(UILoading.Visible);
            UIPay.Get.ShowPay(GameData.DStageData[5]);
            Game.Back();
            Assert.False(UIPay.Visible);

            Game.Tap(Lobby + "ButtonVideo", 1f);
            Game.Tap("UILobby/ButtonVideo");
            // Inside the video lobby the back key first closes a playing video, then the lobby
            // itself.
            Game.Back();
            Assert.True(UILobby.Visible && !UIVideo.Visible);
            Game.Back();
            Assert.True(UIGameAndVideo.Visible && !UILobby.Visible);

            Game.Tap(Lobby + "ButtonGame", 1f);
            Game.Back();
            Assert.True(UIGameAndVideo.Visible && !UIGames.Visible);

            // In the main lobby the back key asks to quit; a second back key closes the question
            // without quitting, and only Yes quits.
            Game.Back();
            Assert.Equal("Quit the game?", Game.Text("UIMessage/LabelMessage"));
            Game.Back();
            Assert.False(UIMessage.Visible || EngineLoop.Quitting);
            Game.Back();
            Game.Tap("UIMessage/ButtonYes");
            Assert.True(EngineLoop.Quitting);
        }
    }

    [Fact]
    public void BackKeyOnAVideoOutsideItsLobbyAsksFirst()
    {
        using (Game g = started())
        {
            UIGameAndVideo.Visible = false;
            UIVideo.Visible = true;
            // A video shown without its lobby asks before it stops.
            Game.Back();
            Assert.Equal("Stop watching this video?", Game.Text("UIMessage/LabelMessage"));
            Game.Tap("UIMessage/ButtonYes");
            Assert.False(UIVideo.Visible);
        }
    }

    [Fact]
    public void BackKeyDuringTheTutorialAsksToSkipIt()
    {
        using (Game g = new Game(tutorialDone: false).Start())
        {
            Game.Back();
            Assert.Equal("The tutorial is not finished. Skip it?", Game.Text("UIMessage/LabelMessage"));
            Game.Tap("UIMessage/ButtonYes");
            Assert.False(TutorialFunction.Get.IsTutorial);
            Assert.Equal(1, PlayerPrefs.GetInt("UITutorialFlag2"));
            Game.Tap(Lobby + "ButtonGame", 1f);
            Assert.True(UIGames.Visible);
        }
    }

    [Fact]
    public void TooLittleDiskSpaceTellsAndQuits()
    {
        // A free space of 1 is too little, so the game reports it before the start screen and
        // offers only Yes, which quits; the override is cleared in finally.
        DiskUtils.FreeSpaceOverride = 1;
        try
        {
            using (Game g = new Game().Start(1f))
            {
                Assert.Equal("Not enough free space on this device.", Game.Text("UIMessage/LabelMessage"));
                Assert.False(shown("UIMessage/ButtonNo") || UIStart.Visible);
                Game.Tap("UIMessage/ButtonYes");
                Assert.True(EngineLoop.Quitting);
            }
        }
        finally
        {
            DiskUtils.FreeSpaceOverride = null;
        }
    }

    [Fact]
    public void LogoutReturnsToTheStartScreenAndSignsInAgain()
    {
        using (Game g = started())
        {
            // Sends Logout to the SDK object by name; the game goes back to the start screen and
            // reaches the lobby again about five seconds later.
            Game.Find("SGU").SendMessage("Logout");
            Game.Run(1f);
            Assert.True(UIStart.Visible);
            Assert.False(UIGameAndVideo.Visible);
            Game.Run(5f);
            Assert.Equal("Kid", Game.Text(Lobby + "LabelName"));
        }
    }

    [Fact]
    public void RestoreOpensTheStagesOfItsProductsAndAnEmptyOneNothing()
    {
        using (Game g = started())
        {
            GameObject start = Game.Find("LobbyStart");
            // An empty restore payload opens nothing and shows no hint.
            start.SendMessage("IAPRestore", "");
            Game.Run(0.1f);
            Assert.False(UIHint.Visible);
            start.SendMessage("IAPRestore", "{\"Data\":{\"ProductiDs\":[\"ios.stage6\"]}}");
            Game.Run(0.1f);
            // Restoring ios.stage6 opens stages 6 and 9 but not stage 5, then shows a hint.
            Assert.True(GameData.GameRecord.CheckStageOpen(6) && GameData.GameRecord.CheckStageOpen(9));
            Assert.False(GameData.GameRecord.CheckStageOpen(5));
            Assert.Equal("Purchases restored.", Game.Text("UIHint/LabelHint"));
        }
    }

    /// <summary>
    /// Stands in for the SDK callback interface: every call records its method name in the static
    /// list and returns null.
    /// </summary>
    public class Recorder : DispatchProxy
    {
        public static List<string> Calls = new List<string>();

        protected override object Invoke(MethodInfo method, object[] args)
        {
            Calls.Add(method.Name);
            return null;
        }
    }

    [Fact]
    public void PauseStopsTheSessionAndResumeStartsItAgain()
    {
        using (Game g = new Game().Start())
        {
            SGU.initialize(DispatchProxy.Create<SGUCallbackEntity, Recorder>());
            // The list is static and shared, so it is cleared after initialize, leaving only the
            // pause and resume calls.
            Recorder.Calls.Clear();
            EngineLoop.Pause(true);
            Game.Run(0.1f);
            EngineLoop.Pause(false);
            Game.Run(0.1f);
            // Pausing and resuming must give exactly one stop and then one start, in that order.
            Assert.Equal(new[] { "OnStopGame", "OnStartGame" }, Recorder.Calls);
        }
    }

    [Fact]
    public void MessageYesRunsItsCallbackWithItsArgumentAndCloses()
    {
        using (Game g = started())
        {
            object answer = null;
            // With these arguments only a Yes button is shown, and Yes passes the 7 given here to
            // the callback before closing.
            UIMessage.Get.ShowMessage("T", "M", o => answer = o, null, 7, true);
            Game.Run(0.1f);
            Assert.False(shown("UIMessage/ButtonNo"));
            Game.Tap("UIMessage/ButtonYes");
            Assert.Equal(7, answer);
            Assert.False(UIMessage.Visible);
        }
    }

    [Fact]
    public void HintsShowInTurnDroppingOneAlreadyQueuedWarningsInRed()
    {
        using (Game g = started())
        {
            UIHint.Get.ShowHint("a", EHint.Warn);
            UIHint.Get.ShowHint("b", EHint.Normal);
            // Hint "a" is already queued, so this second "a" is dropped and only two hints show.
            UIHint.Get.ShowHint("a", EHint.Normal);
            Game.Run(0.1f);
            Assert.Equal("a", Game.Text("UIHint/LabelHint"));
            // A warning is drawn in red and a normal hint in white, and each stays about two
            // seconds before the next one.
            Assert.Equal(Color.red, Game.Find("UIHint/LabelHint").GetComponent<UILabel>().color);
            Game.Run(2f);
            Assert.Equal("b", Game.Text("UIHint/LabelHint"));
            Assert.Equal(Color.white, Game.Find("UIHint/LabelHint").GetComponent<UILabel>().color);
            Game.Run(2f);
            Assert.False(UIHint.Visible);
        }
    }
}
