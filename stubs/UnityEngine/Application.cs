// Stand-in for Unity's Application, Time, Input, Screen and Debug: the engine is not available here.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer,
        WindowsEditor
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Application
    {
        /// <summary>
        /// Unity gives a fixed folder for each application. Here it is UNITY_PERSISTENT_DATA_PATH
        /// or a games-data folder under temp, and the folder is created on each read.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Path.GetTempPath(), "games-data");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static RuntimePlatform platform
        {
            // This is always LinuxPlayer, whatever the host, whereas Unity reports the platform it
            // runs on.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        /// <summary>The environment variable NO_NETWORK=1 takes the device offline.</summary>
        public static NetworkReachability internetReachability
        {
            get
            {
                return Environment.GetEnvironmentVariable("NO_NETWORK") == "1"
                    ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
            }
        }

        public static void Quit()
        {
            EngineLoop.Quit();
        }
    }

    public static class Time
    {
        internal static double sTime;

        public static int frameCount { get; internal set; }

        public static float time
        {
            get { return (float)sTime; }
        }
    }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key)
        {
            return EngineLoop.sKeysUp.Contains(key);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The value is only stored, so unlike Unity it does not keep the screen awake.
        /// </summary>
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("error: " + message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }
    }
}
