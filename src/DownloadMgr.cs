/*
 * Downloads videos one at a time, in queue order, and reports progress through a callback for each
 * id. DownloadSchedule adds an id and its callback to the queue. Update starts the head of the
 * queue when idle, polls the HttpDownLoad each frame, and passes its progress to the callback.
 * When the download finishes, Update marks the user data as downloaded, saves it, and drops the
 * head so the next id starts on a later frame. Files are saved under
 * Application.persistentDataPath using the file name from the user data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DownloadMgr : Singleton<DownloadMgr>
{
    /// <summary>
    /// Passed to YoutubePlayer.RequestVideo when the video must be resolved to a URL.
    /// </summary>
    private const int QUALITY = 720;

    private string mDataPath;

    private bool mIsDownloading;//是否正在下载

    private int mNowId = 0;

    private List<int> mDownloadQueue = new List<int>();
	
	/// <summary>
	/// Entries are removed together with their queue entry in removeFirst and CancelDownload.
	/// </summary>
	private Dictionary<int, Action<float>> mDownloadProgressCallbacks = new Dictionary<int, Action<float>> ();
	
    private float progressPercentage
    {
        get
        {
            // Reports 0 until the first download has created a downloader.
            if (mHttpDownloader == null)
            {
                return 0;
            }
            return mHttpDownloader.Progress;
        }
    }

    private HttpDownLoad mHttpDownloader;

    protected override void OnInit()
    {
        mDataPath = Application.persistentDataPath;
    }

    public void DownloadSchedule(int id, Action<float> callback)
    {
        // A duplicate id is ignored and its callback is not replaced; use UpdateCallbackFunction
        // for that.
        if (mDownloadQueue.Contains(id))
        {
            return;
        }

        mDownloadQueue.Add(id);
        mDownloadProgressCallbacks.Add(id,callback);
    }

    public void UpdateCallbackFunction(int id,Action<float> callback)
    {
        if (!mDownloadQueue.Contains(id))
        {
            return;
        }
        if (!mDownloadProgressCallbacks.ContainsKey(id))
        {
            mDownloadProgressCallbacks.Add(id, callback);
        }
        else
        {
            mDownloadProgressCallbacks[id] = callback;
        }
    }

    /// <summary>
    /// Only the callback is removed; the id stays queued and still downloads.
    /// </summary>
    public void RemoveCallbackFunction(int id)
    {
        if (!mDownloadQueue.Contains(id))
        {
            return;
        }
        if (!mDownloadProgressCallbacks.ContainsKey(id))
        {
            return;
        }
        mDownloadProgressCallbacks.Remove(id);
    }

    public bool IsInSchedule(int id)
    {
        return mDownloadQueue.Contains(id);
    }

    public void CancelDownload(int id)
    {
        // The active download is always the queue head, so closing it and calling removeFirst lets
        // the next Update start the next id.
        if (mNowId == id)
        {
            //取消下载
            if (mHttpDownloader != null)
            {
                mHttpDownloader.Close();
            }
            mIsDownloading = false;

            removeFirst();
        }
        else
        {
            if (mDownloadQueue.Contains(id))
            {
                mDownloadQueue.Remove(id);
            }
            if (mDownloadProgressCallbacks.ContainsKey(id))
            {
                mDownloadProgressCallbacks.Remove(id);
            }
        }
    }

    void videoHttpDownloader(int id, int quality,string savePath, string fileName)
    {
        TVideoData vdata = GameData.DVideoData[id];
        string url = string.Empty;
        // With AQY the stored VideoID is used as the URL directly; otherwise it is resolved at
        // QUALITY.
        if (Platform.IsUseAQY)
        {
            url = vdata.VideoID;
        }
        else
        {
            url = ClassSingleton<YoutubePlayer>.Get.RequestVideo(vdata.VideoID, quality);
        }

        mHttpDownloader = new HttpDownLoad();
        mHttpDownloader.DownLoad(savePath, fileName, url, null);
    }
    private void removeFirst()
    {
        if (mDownloadQueue.Count <= 0)
        {
            return;
        }
        int id = mDownloadQueue[0];
        mDownloadQueue.RemoveAt(0);
        if (mDownloadProgressCallbacks.ContainsKey(id))
        {
            mDownloadProgressCallbacks.Remove(id);
        }
    }

    private void Update()
    {
        if (mDownloadQueue.Count == 0)
        {
            return;
        }

        // The download starts in this frame, and progress is first reported on the next one.
        if (!mIsDownloading)
        {
            mIsDownloading = true;
            mNowId = mDownloadQueue[0];
            TUserData userData = GameData.UserAndVideo.GetUserData(mNowId);
			videoHttpDownloader(mNowId,QUALITY,mDataPath, userData.FileName);
        }
        else
        {

			// The callback can be absent or null after RemoveCallbackFunction or
			// UpdateCallbackFunction.
			if ((mDownloadProgressCallbacks.ContainsKey(mNowId)) && (mDownloadProgressCallbacks[mNowId] != null))
            {
                mDownloadProgressCallbacks[mNowId].Invoke(progressPercentage);
            }

            if (mHttpDownloader.IsDone)
            {
                mIsDownloading = false;// 空闲状态
                TUserData userData = GameData.UserAndVideo.GetUserData(mNowId);
                if (userData != null)
                {
                    userData.IsDownloadDone = true;
                    GameData.UserAndVideo.Save();
                }
                removeFirst();
            }
        }
    }

    private void OnApplicationQuit()
    {
        // Pending downloads are dropped on quit and are not resumed.
        mDownloadQueue.Clear();
        mDownloadProgressCallbacks.Clear();
    }
}
