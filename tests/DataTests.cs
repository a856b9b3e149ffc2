/*
 * Checks the data layer through the game's static state. open gives a test a fresh Game with its
 * own folder and server, loads the bundled settings and points NetworkMgr at that server. The
 * record tests build TGameRecord objects directly and need no server.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The data layer's rules: table versions, stage opening and the event log.
/// </summary>
public class DataTests
{
    static Game open()
    {
        Game g = new Game();
        GameData.InitGameSetting();
        // SetHost must come after new Game(), which picks the port and sets FileMgr.URL.
        NetworkMgr.Get.SetHost(FileMgr.URL);
        return g;
    }

    /// <summary>Checks the server's Stage version; true when the check finished without a download.</summary>
    static bool checkStage(int version)
    {
        bool done = false;
        FileMgr.Get.LoadServerDataVersion("[{\"FileName\":\"Stage\",\"Version\":" + version + "}]");
        FileMgr.Get.CheckServerDataVersion(() => done = true);
        // A check that needs no download calls back at once; one that downloads calls back only
        // during later frames.
        bool atOnce = done;
        Game.Run(0.1f);
        Assert.True(done);
        return atOnce;
    }

    [Fact]
    public void OnlyANewerServerTableIsDownloadedAndUsed()
    {
        using (open())
        {
            // Versions 1 and 0 finish at once and Silver stays 50. Version 2 downloads and gives
            // 40, which survives a reload, and checking 2 again needs no download.
            Assert.True(checkStage(1));
            Assert.True(checkStage(0));
            Assert.Equal(50, GameData.DStageData[7].Silver);
            Assert.False(checkStage(2));
            Assert.Equal(40, GameData.DStageData[7].Silver);
            GameData.InitGameSetting();
            Assert.Equal(40, GameData.DStageData[7].Silver);
            Assert.True(checkStage(2));
            Assert.Equal(40, GameData.DStageData[7].Silver);
        }
    }

    [Fact]
    public void VideoFlagNeedsEveryVideoWatched()
    {
        GameData.GameRecord = new TGameRecord();
        GameData.GameRecord.Videos[1] = 1;
        int[] both = { 1, 2 }, one = { 1 }, none = { };
        Assert.False(GameData.CheckVideoFlag(ref both));
        Assert.True(GameData.CheckVideoFlag(ref one));
        // An empty list gives false, so there must be at least one id and every listed id must be
        // watched.
        Assert.False(GameData.CheckVideoFlag(ref none));
        GameData.GameRecord.Videos[2] = 1;
        Assert.True(GameData.CheckVideoFlag(ref both));
    }

    [Fact]
    public void StageIsOpenOnlyWhenItsRecordSaysSo()
    {
        TGameRecord record = new TGameRecord();
        record.Stages[7] = new TStageRecord { Open = true };
        record.Stages[8] = new TStageRecord();
        Assert.True(record.CheckStageOpen(7));
        // A missing key such as 9 reads as closed rather than throwing.
        Assert.False(record.CheckStageOpen(8) || record.CheckStageOpen(9));
    }

    [Fact]
    public void EventsAreAppendedToTheServerLog()
    {
        using (Game g = open())
        {
            GameData.OpenID = "player";
            Statistic.Get.LogEvent((int)ELogType.QiutGame, string.Empty, 1601);
            Statistic.Get.LogEvent(12, "7");
            Game.Run(0.1f);
            string[] lines = File.ReadAllLines(Path.Combine(g.Dir, "server", "events.log"));
            Assert.Equal(2, lines.Length);
            // Each line ends with the OpenID, event type, text and number, separated by tabs; the
            // call without a number logs 0.
            Assert.EndsWith("\tplayer\t3\t\t1601", lines[0]);
            Assert.EndsWith("\tplayer\t12\t7\t0", lines[1]);
        }
    }
}
