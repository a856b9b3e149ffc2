/*
 * Drives the games screen from a started lobby: open taps the game button and gives the screen a
 * second to appear. shown reduces a big frame to one lock name, locks joins several for compact
 * assertions, and message and hint read the texts of the message dialog and the hint. Most tests
 * tap by object path and compare the texts or locks that result.
 */
using System.Linq;
using SG;
using UnityEngine;
using Xunit;

/// <summary>
/// The games screen, pay dialog and settings, reached from the lobby as a child would.
/// </summary>
public class GamesScreenTests
{
    /// <summary>
    /// Big frames are named Game plus the stage id, so Big + 7 is the frame of stage 7.
    /// </summary>
    const string Big = "UIGames/ScrollViewBig/Game";

    static Game open()
    {
        Game g = new Game().Start();
        Game.Tap("UIGameAndVideo/ButtonGame", 1f);
        return g;
    }

    static UIGamesBigFrame frame(int id)
    {
        return Game.Find(Big + id).GetComponent<UIGamesBigFrame>();
    }

    static string shown(int id)
    {
        // The checks run in order and the first match wins: an active lock button gives Pay, a
        // visible coin group gives Coin, the LoginLock sprite gives Login, the quest_01 more-info
        // sprite gives Quest, and anything else gives Play.
        UIGamesBigFrame f = frame(id);
        if (f.ButtonLock.gameObject.activeSelf)
        {
            return "Pay";
        }
        if (f.GameObjectCoinGroup.activeSelf)
        {
            return "Coin";
        }
        if (f.ButtonPlay.normalSprite == "LoginLock")
        {
            return "Login";
        }
        return f.ButtonMoreInfo.normalSprite == "quest_01" ? "Quest" : "Play";
    }

    static string locks(params int[] ids)
    {
        // For example, locks(1, 13) gives "Play Play".
        return string.Join(" ", ids.Select(shown));
    }

    static string message()
    {
        return Game.Find("UIMessage").GetComponent<UIMessageComponent>().LabelMessage.text;
    }

    static string hint()
    {
        return UIHint.Get.GetComponent<UIHintComponent>().LabelHint.text;
    }

    [Fact]
    public void TabsSwitchPagesAndTabZeroIsPageOne()
    {
        using (open())
        {
            Game.Tap("UIGames/UITab/GridTab/Tab1/ToggleTab");
            Assert.Equal("Pay Pay Pay", locks(10, 11, 14));
            // Tab 1 shows stages 10, 11 and 14 and removes stage 1's frame; tab 0 brings back the
            // page with stages 1 and 13.
            Assert.Null(GameObject.Find(Big + "1"));
            Game.Tap("UIGames/UITab/GridTab/Tab0/ToggleTab");
            Assert.Equal("Play Play", locks(1, 13));
            Assert.Null(GameObject.Find(Big + "10"));
        }
    }

    [Fact]
    public void TabBarHidesWithFewerThanTwoTabs()
    {
        using (new Game().Start())
        {
            // The table is cut to one tab before the games screen first opens; the tab bar is then
            // not found as an active object.
            GameData.StageTabeData = GameData.StageTabeData.Take(1).ToArray();
            Game.Tap("UIGameAndVideo/ButtonGame", 1f);
            Assert.Null(GameObject.Find("UIGames/UITab"));
        }
    }

    [Fact]
    public void FramesShowTheirLockSignedOutAndSignedIn()
    {
        using (open())
        {
            int[] ids = { 1, 2, 3, 5, 7, 9 };
            Assert.Equal("Play Play Quest Pay Coin Play", locks(ids));
            SGSDKData.isLogin = false;
            // SetButtonLock rereads the sign-in state; when signed out, every frame except stage 1
            // shows Login, whatever its other lock.
            UIGames.Get.SetButtonLock();
            Assert.Equal("Play Login Login Login Login Login", locks(ids));
            SGSDKData.isLogin = true;
            UIGames.Get.SetButtonLock();
            Assert.Equal("Play Play Quest Pay Coin Play", locks(ids));
        }
    }

    [Fact]
    public void OpenStagesAndWatchedVideosComeBeforeOtherLocks()
    {
        using (open())
        {
            GameData.GameRecord.Stages[7] = new TStageRecord { Open = true };
            GameData.GameRecord.Stages[5] = new TStageRecord { Open = true };
            GameData.GameRecord.Videos[2] = null;
            // After stages 7 and 5 are opened and video 2's record is cleared, a refresh makes
            // frames 7, 5 and 4 playable while frame 3 keeps its Quest lock.
            UIGames.Get.SetButtonLock();
            Assert.Equal(EGameLock.Play, frame(7).LockKind);
            Assert.Equal(EGameLock.Play, frame(5).LockKind);
            Assert.Equal(EGameLock.Play, frame(4).LockKind);
            Assert.Equal(EGameLock.Quest, frame(3).LockKind);
        }
    }

    [Fact]
    public void TappingALoginFrameSignsIn()
    {
        using (open())
        {
            SGSDKData.isLogin = false;
            UIGames.Get.SetButtonLock();
            // Three seconds let the sign-in finish before frame 2 is checked.
            Game.Tap(Big + "2/ButtonPlay", 3f);
            Assert.True(SGSDKData.isLogin);
            Assert.Equal("Play", shown(2));
        }
    }

    [Fact]
    public void TappingAFrameOpensTheGameAndTappingAgainResumesIt()
    {
        using (open())
        {
            Game.Tap(Big + "1/ButtonPlay");
            Assert.True(UILoading.Visible);
            Game.Run(2f);
            Assert.True(UIHopToIt.Visible);
            Assert.False(UIGames.Visible || UILoading.Visible);
            // The last scene is saved as JSON that holds the stage id.
            Assert.Contains("\"StageID\":1", PlayerPrefs.GetString("LastScene"));
            Game.Tap("UIHopToIt/ButtonBack");
            Game.Tap(Big + "1/ButtonPlay");
            // After going back, the second tap skips the loading screen and shows the game again
            // within half a second.
            Assert.False(UILoading.Visible);
            Game.Run(0.5f);
            Assert.True(UIHopToIt.Visible);
        }
    }

    [Fact]
    public void TappingACoinFrameAsksAndYesShakesTheCoinButton()
    {
        using (open())
        {
            Game.Tap(Big + "7/ButtonPlay");
            Assert.Equal("Open Round And Round with silver coins.", message());
            Game.Tap("UIMessage/ButtonYes", 0.7f);
            Transform coin = frame(7).ButtonSilver.transform;
            // Shortly after Yes the silver button is displaced; one second later it is back at
            // zero, so the shake has ended.
            Assert.NotEqual(Vector3.zero, coin.localPosition);
            Game.Run(1f);
            Assert.Equal(Vector3.zero, coin.localPosition);
        }
    }

    [Fact]
    public void TappingAQuestFrameNamesTheVideo()
    {
        using (open())
        {
            Game.Tap(Big + "3/ButtonPlay");
            Assert.Equal("Watch \"Duck Song\" to open this game.", message());
        }
    }

    [Fact]
    public void MoreInfoShowsAndHidesTheDescription()
    {
        using (open())
        {
            Game.Tap(Big + "1/ButtonMoreInfo");
            Assert.Equal("Count the hops.", Game.Text(Big + "1/Description/LabelDescription"));
            Game.Tap(Big + "1/ButtonMoreInfo");
            Assert.Null(GameObject.Find(Big + "1/Description"));
        }
    }

    [Fact]
    public void ScaleSwitchesToSmallFramesWithTheSameLocks()
    {
        using (open())
        {
            Game.Tap("UIGames/ButtonScale");
            Assert.Null(GameObject.Find("UIGames/ScrollViewBig"));
            string small = "UIGames/ScrollViewSmall/Cell/Game";
            Assert.Equal("Round And Round", Game.Text(small + "7/LabelName"));
            Assert.Equal(EGameLock.Coin, Game.Find(small + "7").GetComponent<UIGamesButton>().LockKind);
            // The small view holds 11 buttons, each with the lock its big frame shows; scaling
            // back restores the big frames.
            Assert.Equal(11, Game.Find("UIGames/ScrollViewSmall/Cell").GetComponentsInChildren<UIGamesButton>().Length);
            Game.Tap("UIGames/ButtonScale");
            Assert.Equal("Coin", shown(7));
        }
    }

    [Fact]
    public void HomeReturnsToTheLobby()
    {
        using (open())
        {
            Game.Tap("UIGames/ButtonHome");
            Assert.False(UIGames.Visible);
            Assert.True(UIGameAndVideo.Visible);
        }
    }

    [Fact]
    public void SilverOpensACoinStageAndTooLittleSilverOrNoSilverPriceDoesNot()
    {
        using (open())
        {
            Game.Tap(Big + "7/Coins/ButtonSilver");
            Assert.Equal("Spend 40 silver to open Round And Round?", message());
            Game.Tap("UIMessage/ButtonYes", 0.5f);
            Assert.Equal("Play", shown(7));
            // 60 left after spending 40 means the record started with 100.
            Assert.Equal("60", Game.Text("UIGames/UIMenu/Silver/LabelSilver"));
            // Stage 8 finds too little silver left, so a hint appears instead of a question.
            Game.Tap(Big + "8/Coins/ButtonSilver");
            Assert.False(UIMessage.Visible);
            Assert.Equal("Not enough silver.", hint());
            UIGames.Get.OnSilver(5);
            // Calling OnSilver for stage 5 and answering Yes leaves both its Pay lock and the 60
            // silver unchanged.
            Game.Tap("UIMessage/ButtonYes", 0.5f);
            Assert.Equal("Pay", shown(5));
            Assert.Equal(60, GameData.GameRecord.Silver);
        }
    }

    [Fact]
    public void GoldOpensACoinStageAndTooLittleGoldOffersTheShop()
    {
        using (open())
        {
            Game.Tap("UIGames/ButtonScale");
            string small = "UIGames/ScrollViewSmall/Cell/Game";
            Game.Tap(small + "8/Coins/ButtonGold");
            Assert.Equal("Spend 20 gold to open Paint Splat?", message());
            Game.Tap("UIMessage/ButtonYes", 0.5f);
            Assert.Equal(EGameLock.Play, Game.Find(small + "8").GetComponent<UIGamesButton>().LockKind);
            // 20 gold spent leaves 10, so the record started with 30; stage 7's gold price is then
            // beyond what remains, and Yes opens the shop.
            Assert.Equal(10, GameData.GameRecord.Gold);
            Game.Tap(small + "7/Coins/ButtonGold");
            Assert.Equal("Get more gold?", message());
            Game.Tap("UIMessage/ButtonYes");
            Assert.True(UIShop.Visible);
        }
    }

    [Fact]
    public void StoreProductsAreMatchedToShopEntriesAndOkBuysUnpaid()
    {
        using (Game g = open())
        {
            // After loading, shop entries 199, 101 and 102 carry these store product IDs.
            Assert.Equal("com.example.unlockall", GameData.DShopData[199].ProductID);
            Assert.Equal("com.example.stage5", GameData.DShopData[101].ProductID);
            Assert.Equal("com.example.stage6", GameData.DShopData[102].ProductID);
            Game.Tap(Big + "5/ButtonLock");
            Assert.Equal("Night Light", Game.Text("UIPay/LabelName"));
            Game.Tap("UIPay/ButtonOK", 0.5f);
            Assert.NotNull(SGU.LastOrderID);
            // OK only places an order: the dialog stays open and stage 5 stays locked until a
            // delivery is accepted.
            Assert.True(UIPay.Visible);
            Assert.Equal("Pay", shown(5));
            SGU.DeliverOrder(SGU.LastOrderID, "{\"Data\":{\"OrderID\":\"o1\",\"Receipt\":\"r1\"}}");
            Game.Run(0.5f);
            // The server refuses the first receipt, so nothing opens; once AcceptReceipts is on,
            // delivering the same order again closes the dialog and opens the stage.
            Assert.Equal("Pay", shown(5));
            g.Server.AcceptReceipts = true;
            SGU.DeliverOrder(SGU.LastOrderID, "{\"Data\":{\"OrderID\":\"o1\",\"Receipt\":\"r1\"}}");
            Game.Run(0.5f);
            Assert.False(UIPay.Visible);
            Assert.Equal("Play", shown(5));
        }
    }

    [Fact]
    public void PayOptionsPricesAndTitleFollowTheStageKindAndChinaFlag()
    {
        using (open())
        {
            Game.Tap(Big + "6/ButtonLock");
            Assert.Equal("Sounds Like Fun, Shadow Shapes", Game.Text("UIPay/LabelName"));
            Assert.Equal("$1.99", Game.Text("UIPay/Options/Single/LabelPrice"));
            // At its loaded price, entry 199 gives no All option; with the price changed to 1, All
            // appears, is preselected and becomes the purchasing product.
            Assert.Null(GameObject.Find("UIPay/Options/All"));
            Game.Tap("UIPay/ButtonCancel");
            GameData.DShopData[199].Price = 1f;
            Game.Tap(Big + "6/ButtonLock");
            Assert.True(Game.Find("UIPay/Options/All").GetComponent<UIToggle>().value);
            Assert.Same(GameData.DShopData[199], GameData.PurchasingProduct);
            Game.Tap("UIPay/ButtonCancel");
            Game.Tap("UIGames/UITab/GridTab/Tab1/ToggleTab");
            Game.Tap(Big + "10/ButtonLock");
            Assert.Equal("Brain Games:Memory", Game.Text("UIPay/LabelName"));
            // Stage 10 offers only Other. With IsChinaVersion set only around ShowPay, the options
            // become Single and WeChat, so they are built during that call.
            Assert.Equal(new[] { "Other" }, options());
            Game.Tap("UIPay/ButtonCancel");
            GameData.IsChinaVersion = true;
            UIPay.Get.ShowPay(GameData.DStageData[10]);
            GameData.IsChinaVersion = false;
            Assert.Equal(new[] { "Single", "WeChat" }, options());
        }
    }

    static string[] options()
    {
        // Toggle names in child order, compared as whole arrays.
        return UIPay.Get.GetComponentsInChildren<UIToggle>().Select(t => t.name).ToArray();
    }

    [Fact]
    public void SerialNumberIsCheckedThenRefusedByTheServerAndCancelCloses()
    {
        using (open())
        {
            Game.Tap(Big + "5/ButtonLock");
            Game.Tap("UIPay/ButtonSubmit");
            // Empty input and five characters each give a hint; six characters pass those checks
            // and the server refuses the number.
            Assert.Equal("Please enter the serial number.", hint());
            Game.Run(2f);
            Game.Find("UIPay/InputSerial").GetComponent<UIInput>().value = "12345";
            Game.Tap("UIPay/ButtonSubmit");
            Assert.Equal("The serial number has 6 characters.", hint());
            Game.Run(2f);
            Game.Find("UIPay/InputSerial").GetComponent<UIInput>().value = "123456";
            Game.Tap("UIPay/ButtonSubmit", 0.5f);
            Assert.Equal("That serial number is not valid.", hint());
            Game.Tap("UIPay/ButtonCancel");
            Assert.False(UIPay.Visible);
        }
    }

    [Fact]
    public void AudioTogglesMuteTheirKindAndAreRememberedAtTheNextStart()
    {
        using (Game g = open())
        {
            Game.Tap("UIMenu/ButtonSetting", 0.5f);
            Assert.True(Game.Find("AudioMgr/GameSelect").GetComponent<AudioSource>().isPlaying);
            AudioMgr.Get.PlaySoundLoop("woo1", "PaintSplat/");
            foreach (string t in new[] { "Music", "Sound", "Voice" })
            {
                // Tapping each toggle once mutes music, sound and voice: the GameSelect music
                // stops, soundVolume and the woo1 loop drop to 0, and MuteVoice is set.
                Game.Tap("UISetting/UIConfig/UIAudio/Toggle" + t);
            }
            Assert.False(Game.Find("AudioMgr/GameSelect").GetComponent<AudioSource>().isPlaying);
            Assert.Equal(0f, NGUITools.soundVolume);
            Assert.Equal(0f, Game.Find("AudioMgr/woo1").GetComponent<AudioSource>().volume);
            Assert.True(GameData.Setting.MuteVoice);
            Game.Tap("UISetting/ButtonClose");
            Assert.False(UISetting.Visible);
            // The engine loop is reset and restarted inside the same Game, so state stored by the
            // first run carries over: the music stays off and every toggle is on.
            Assert.Empty(EngineLoop.Exceptions);
            EngineLoop.Reset();
            g.Start();
            Game.Tap("UIGameAndVideo/ButtonGame", 1f);
            Assert.False(Game.Find("AudioMgr/GameSelect").GetComponent<AudioSource>().isPlaying);
            Game.Tap("UIMenu/ButtonSetting", 0.5f);
            Assert.All(Game.Find("UISetting/UIConfig/UIAudio").GetComponentsInChildren<UIToggle>(), t => Assert.True(t.value));
        }
    }

    [Fact]
    public void LanguageToggleChangesOpenTextsAndClearsCachedVoices()
    {
        using (open())
        {
            AudioMgr.Get.PlayVoice("tutorial1", "Tutorial/");
            Game.Tap("UIMenu/ButtonSetting", 0.5f);
            Game.Tap("UISetting/UIConfig/UILanguage/CN");
            Assert.Equal("跳跳乐", Game.Text(Big + "1/LabelName"));
            AudioMgr.Get.PlayVoice("tutorial1", "Tutorial/");
            // After the switch the frame's name is relabeled, and playing the same voice again
            // leaves just one AudioSource named tutorial1.
            Assert.Equal(1, Game.Find("AudioMgr").GetComponentsInChildren<AudioSource>().Count(a => a.name == "tutorial1"));
        }
    }
}
