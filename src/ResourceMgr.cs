/*
 * Caches UI prefabs from Resources by name, so each one is loaded once. LoadUI waits one frame in
 * a coroutine, loads the prefab, then calls back. StopLoadUI cancels pending loads by stopping
 * every coroutine on this manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Loads and caches screen prefabs (Prefab/UI/&lt;name&gt;); LoadUI takes a frame before calling back.
/// </summary>
public class ResourceMgr : Singleton<ResourceMgr>
{
    private const string PATH_UI = "Prefab/UI/";
    private Dictionary<string, GameObject> mUI = new Dictionary<string, GameObject>();

    public GameObject Load(string name)
    {
        if (!mUI.ContainsKey(name))
        {
            // A prefab that is not found is cached as null, and later calls return that null
            // without trying again.
            mUI.Add(name, Resources.Load(PATH_UI + name) as GameObject);
        }
        return mUI[name];
    }

    public void LoadUI(string name, EventDelegate.Callback onLoaded)
    {
        StartCoroutine(loadUI(name, onLoaded));
    }

    public void StopLoadUI()
    {
        StopAllCoroutines();
    }

    private IEnumerator loadUI(string name, EventDelegate.Callback onLoaded)
    {
        yield return null;
        Load(name);
        onLoaded();
    }
}
