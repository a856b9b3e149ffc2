/*
 * Each test opens a Game without a server, since only local screens and resources are used, and
 * loads default texts and settings before showing screens.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The screen framework's rules that every job rests on.
/// </summary>
public class FrameworkTests
{
    static Game open()
    {
        Game g = new Game(server: false);
        TextConst.InitDefault();
        GameData.InitGameSetting();
        return g;
    }

    [Fact]
    public void HidingDestroysAScreenUnlessItIsKeptOrTheTempUI()
    {
        using (open())
        {
            UIMessage.Get.ShowMessage("title", "message");
            UIMessage message = UIMessage.Get;
            UIMessage.Visible = false;
            // Unity-style comparison: a destroyed screen compares equal to null, so hiding
            // UIMessage destroyed it.
            Assert.True(message == null);

            UIPaintSplat.Visible = true;
            UIPaintSplat game = UIPaintSplat.Get;
            UI2D.Get.TempUI = game;
            UIPaintSplat.Visible = false;
            Assert.False(UIPaintSplat.Visible);
            // While it is the TempUI, the hidden screen survives; releasing it destroys it.
            Assert.False(game == null);
            UI2D.Get.ReleaseTempUI();
            Assert.True(game == null);

            UIGames.Visible = true;
            UIGames games = UIGames.Get;
            UIGames.Visible = false;
            Assert.False(games == null);
        }
    }

    [Fact]
    public void InitComponentRunsOnceAndInitDataOnEveryShow()
    {
        using (open())
        {
            UIGames.Visible = true;
            UIGames.Visible = false;
            UIGames.Visible = true;
            // After two shows the tab grid still has one tab per StageTabeData entry, so the tabs
            // were built only once.
            Assert.Equal(GameData.StageTabeData.Length, Game.Find("UIGames/UITab/GridTab").transform.childCount);

            UISetting.Visible = true;
            Assert.False(Game.Find("UISetting/UIConfig/UIAudio/ToggleMusic").GetComponent<UIToggle>().value);
            UISetting.Get.OnClose();
            GameData.Setting.MuteMusic = true;
            UISetting.Visible = true;
            // The toggle follows the MuteMusic value set between shows, so each show rereads the
            // settings.
            Assert.True(Game.Find("UISetting/UIConfig/UIAudio/ToggleMusic").GetComponent<UIToggle>().value);
        }
    }

    [Fact]
    public void LoadUICallsBackAfterLoadingUnlessStopped()
    {
        using (open())
        {
            int calls = 0;
            ResourceMgr.Get.LoadUI("UIMessage", () => calls++);
            // The callback waits for a frame rather than running inside LoadUI.
            Assert.Equal(0, calls);
            EngineLoop.Frame();
            Assert.Equal(1, calls);

            ResourceMgr.Get.LoadUI("UIMessage", () => calls++);
            ResourceMgr.Get.StopLoadUI();
            // StopLoadUI drops the pending callback, so a further second of frames adds no call.
            Game.Run(1);
            Assert.Equal(1, calls);
        }
    }
}
