/*
 * open builds a fresh Game and can replace the server's v1.mp4 with a zero-filled file, so the
 * first download lasts long enough to check ordering or to cancel it. until pumps engine frames
 * with short sleeps while the download threads work. isDone reads the per-video done flag, and
 * saved maps a file name into Application.persistentDataPath, where finished videos are checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// Video downloads through DownloadMgr in running frames against the server stand-in. Downloads run on
/// threads in real time, so the tests run frames until the awaited state or a time limit.
/// </summary>
public class DownloadTests
{
    static DownloadMgr Mgr
    {
        get { return DownloadMgr.Get; }
    }

    static Game open(int v1Bytes = 0)
    {
        Game g = new Game();
        GameData.InitGameSetting();
        if (v1Bytes > 0)
        {
            // This runs after new Game() has copied the data into Dir/server, so it replaces the
            // copied v1.mp4; for example, 4 << 20 is 4,194,304 bytes.
            File.WriteAllBytes(Path.Combine(g.Dir, "server", "video", "v1.mp4"), new byte[v1Bytes]);
        }
        return g;
    }

    static void until(Func<bool> done)
    {
        // At most 1000 frames with 5 ms sleeps, a little over five seconds, before the assertion
        // reports a timeout.
        for (int i = 0; i < 1000 && !done(); i++)
        {
            EngineLoop.Frame();
            Thread.Sleep(5);
        }
        Assert.True(done(), "timed out");
    }

    static bool isDone(int id)
    {
        return GameData.UserAndVideo.GetUserData(id).IsDownloadDone;
    }

    static string saved(string name)
    {
        return Path.Combine(Application.persistentDataPath, name);
    }

    [Fact]
    public void TwoVideosDownloadOneAfterTheOther()
    {
        using (Game g = open(4 << 20))
        {
            List<float> p1 = new List<float>(), p2 = new List<float>();
            bool overlap = false;
            // Overlap is caught inside the progress callbacks: v2.mp4 must not exist while video 1
            // reports, and v1.mp4 must already exist while video 2 reports.
            Mgr.DownloadSchedule(1, p => { p1.Add(p); overlap |= File.Exists(saved("v2.mp4")); });
            Mgr.DownloadSchedule(2, p => { p2.Add(p); overlap |= !File.Exists(saved("v1.mp4")); });
            until(() => isDone(2));
            Assert.False(overlap);
            foreach (List<float> p in new[] { p1, p2 })
            {
                // Progress must never go down and must end at exactly 1.
                Assert.Equal(p.OrderBy(x => x), p);
                Assert.Equal(1, p[p.Count - 1]);
            }
            Assert.Equal(4 << 20, new FileInfo(saved("v1.mp4")).Length);
            Assert.Equal(File.ReadAllBytes(Path.Combine(g.Dir, "server", "video", "v2.mp4")), File.ReadAllBytes(saved("v2.mp4")));
            // A fresh TUserAndVideo sees both done flags, so they were stored and not only kept in
            // memory.
            TUserAndVideo reloaded = new TUserAndVideo();
            Assert.True(reloaded.GetUserData(1).IsDownloadDone && reloaded.GetUserData(2).IsDownloadDone);
        }
    }

    [Fact]
    public void RepeatedScheduleIsIgnored()
    {
        using (open())
        {
            int first = 0, second = 0;
            Mgr.DownloadSchedule(1, p => first++);
            // The second call for the same id adds nothing, and its callback never runs.
            Mgr.DownloadSchedule(1, p => second++);
            until(() => isDone(1));
            Assert.True(first > 0);
            Assert.Equal(0, second);
        }
    }

    [Fact]
    public void IsInScheduleAnswersForQueuedIds()
    {
        using (open())
        {
            Mgr.DownloadSchedule(1, null);
            Mgr.DownloadSchedule(2, null);
            // Both the running id and the waiting id count as scheduled until each is done.
            Assert.True(Mgr.IsInSchedule(1) && Mgr.IsInSchedule(2));
            until(() => isDone(1));
            Assert.False(Mgr.IsInSchedule(1));
            until(() => isDone(2));
            Assert.False(Mgr.IsInSchedule(2));
        }
    }

    [Fact]
    public void CancellingTheActiveDownloadStartsTheNext()
    {
        // 64 MiB keeps video 1 downloading long enough to cancel it mid-transfer.
        using (open(64 << 20))
        {
            int calls = 0;
            Mgr.DownloadSchedule(1, p => calls++);
            Mgr.DownloadSchedule(2, null);
            EngineLoop.Frame();
            // One frame starts video 1; waiting up to 5 seconds for its file shows the transfer
            // began before the cancel.
            Assert.True(SpinWait.SpinUntil(() => File.Exists(saved("v1.mp4")), 5000));
            Mgr.CancelDownload(1);
            // After this snapshot no progress call for video 1 may follow, and video 2 must still
            // complete.
            int atCancel = calls;
            until(() => isDone(2));
            Assert.False(isDone(1) || Mgr.IsInSchedule(1));
            Assert.Equal(atCancel, calls);
        }
    }

    [Fact]
    public void CancellingAQueuedDownloadDropsIt()
    {
        using (open())
        {
            int calls = 0;
            Mgr.DownloadSchedule(1, null);
            Mgr.DownloadSchedule(2, p => calls++);
            Mgr.CancelDownload(2);
            Assert.False(Mgr.IsInSchedule(2));
            until(() => isDone(1));
            Game.Run(1);
            Assert.Equal(0, calls);
            Assert.False(isDone(2) || File.Exists(saved("v2.mp4")));
        }
    }

    [Fact]
    public void UpdateCallbackFunctionSwapsTheCallbackOfAQueuedId()
    {
        using (open())
        {
            float old = -1, swapped = -1;
            Mgr.DownloadSchedule(1, null);
            // Video 2 waits behind video 1, so its callback can be swapped before any progress;
            // only the new callback sees the final 1.
            Mgr.DownloadSchedule(2, p => old = p);
            Mgr.UpdateCallbackFunction(2, p => swapped = p);
            until(() => isDone(2));
            Assert.Equal(-1, old);
            Assert.Equal(1, swapped);
        }
    }

    [Fact]
    public void WithAqyTheVideoIdIsTheUrl()
    {
        using (Game g = open())
        {
            File.WriteAllText(Path.Combine(g.Dir, "server", "video", "aqy.mp4"), "aqy video");
            // With IsUseAQY the VideoID itself is fetched as the URL, yet the file is saved under
            // the id's name, v1.mp4.
            GameData.DVideoData[1].VideoID = FileMgr.URL + "video/aqy.mp4";
            Platform.IsUseAQY = true;
            try
            {
                Mgr.DownloadSchedule(1, null);
                until(() => isDone(1));
            }
            finally
            {
                // Reset in finally so a failed wait does not leave the flag set.
                Platform.IsUseAQY = false;
            }
            Assert.Equal("aqy video", File.ReadAllText(saved("v1.mp4")));
        }
    }
}
