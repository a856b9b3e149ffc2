using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Talks to the game's server: each command is a POST of form fields to host + command name.
/// </summary>
public class NetworkMgr : Singleton<NetworkMgr>
{
    private string mHost = string.Empty;

    public void SetHost(string url)
    {
        mHost = url;
    }

    public bool CheckNetwork()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public void Ping(string url, Action<bool, WWW> callback)
    {
        StartCoroutine(send(new WWW(url), callback));
    }

    public void Command(string command, Action<bool, WWW> callback, WWWForm form)
    {
        StartCoroutine(send(new WWW(mHost + command, form), callback));
    }

    private IEnumerator send(WWW www, Action<bool, WWW> callback)
    {
        yield return www;
        callback(string.IsNullOrEmpty(www.error), www);
    }
}
