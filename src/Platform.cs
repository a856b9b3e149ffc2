using UnityEngine;

/// <summary>
/// Platform flags read from Application.platform; IsAndroidTV and IsUseAQY are set at run time.
/// </summary>
public static class Platform
{
    public static bool IsAndroid = Application.platform == RuntimePlatform.Android;
    public static bool IsAndroidTV;
    public static bool IsGoogle = IsAndroid;
    public static bool IsIOS = Application.platform == RuntimePlatform.IPhonePlayer;
    public static bool IsEditor = Application.platform == RuntimePlatform.WindowsEditor;
    public static bool IsUseAQY;

    public static void QuitGame()
    {
        Application.Quit();
    }
}
