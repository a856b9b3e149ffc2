/*
 * Prepares an isolated run of the game for one test. The constructor resets the engine loop and
 * the static SDK, platform and screen state left by earlier tests, chooses a fresh folder and
 * port, and can start the server on a copy of the built Data folder. The static helpers drive the
 * shared engine loop by object path, and Dispose fails the test if any frame threw.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GameServerStub;
using SG;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs the game as the example does (start object, frames, taps) with its own data folder and, unless told
/// otherwise, a server stand-in started in-process on a free port.
/// </summary>
public class Game : IDisposable
{
    public readonly GameServer Server;
    public readonly string Dir;

    public Game(bool server = true, bool tutorialDone = true)
    {
        EngineLoop.Reset();
        // A new GUID per Game keeps each test's saved files and server files apart.
        Dir = Path.Combine(Path.GetTempPath(), "games-test", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Dir, "app"));
        SGUINotification.Get.SetNotification(null, null);
        UIParentalLock.Visible = false;
        UIUserCenter.Visible = false;
        SGSDKData.isInit = false;
        SGSDKData.IsChinaVersion = false;
        Platform.IsUseAQY = false;
        SGSDKData.isLogin = false;
        SGSDKData.KidName = null;
        SGSDKData.KidFace = null;
        // Binding port 0 lets the system choose a free port; the listener is stopped at once so
        // the server can bind that port.
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        FileMgr.URL = "http://localhost:" + port + "/";
        // The game's file URL and the video helper both point at the same server.
        YoutubePlayer.Host = FileMgr.URL;
        if (tutorialDone)
        {
            for (int i = 0; i < 3; i++)
            {
                PlayerPrefs.SetInt("UITutorialFlag" + i, 1);
            }
        }
        if (server)
        {
            string data = Path.Combine(Dir, "server");
            // Working on a copy keeps the server's writes, such as events.log and replaced videos,
            // out of the build folder.
            copy(Path.Combine(AppContext.BaseDirectory, "Data"), data);
            Server = new GameServer(port, data);
            Server.Start();
        }
    }

    /// <summary>Creates the start object as the scene does and runs until the lobby is up.</summary>
    public Game Start(float seconds = 10f)
    {
        new GameObject("LobbyStart").AddComponent<LobbyStart>();
        Run(seconds);
        return this;
    }

    public static void Run(float seconds)
    {
        EngineLoop.Run(seconds);
    }

    public static GameObject Find(string path)
    {
        GameObject go = GameObject.Find(path);
        Assert.True(go != null, "no active object " + path);
        return go;
    }

    public static void Tap(string path, float seconds = 0.1f)
    {
        // OnClick is sent straight to the object, then frames run so the tap's effects settle.
        Find(path).SendMessage("OnClick");
        Run(seconds);
    }

    public static void Back(float seconds = 0.1f)
    {
        EngineLoop.PressKey(KeyCode.Escape);
        Run(seconds);
    }

    public static string Text(string path)
    {
        return Find(path).GetComponent<UILabel>().text;
    }

    public void Dispose()
    {
        // Checked first, so any exception thrown during frames fails the test before the loop is
        // reset.
        Assert.Empty(EngineLoop.Exceptions);
        EngineLoop.Reset();
        if (Server != null)
        {
            Server.Stop();
        }
    }

    static void copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(to, Path.GetRelativePath(from, f));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            // File.Copy without overwrite throws on an existing target; the folder is new, so none
            // exists.
            File.Copy(f, target);
        }
    }
}
