/*
 * Streams one HTTP download to a file on a thread-pool task, using one HttpClient shared by all
 * instances. Progress and IsDone are volatile so the main thread can poll the values the
 * background task writes. Close cancels the task. A cancel or a failure leaves IsDone false, and
 * only failures that were not caused by a cancel are logged.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Downloads one URL into a file on a background thread; IsDone tells when the file is complete.
/// </summary>
public class HttpDownLoad
{
    private static readonly HttpClient mClient = new HttpClient();

    private readonly CancellationTokenSource mCancel = new CancellationTokenSource();
    private volatile float mProgress;
    private volatile bool mIsDone;

    public float Progress
    {
        get
        {
            return mProgress;
        }
    }

    public bool IsDone
    {
        get
        {
            return mIsDone;
        }
    }

    public void DownLoad(string savePath, string fileName, string url, object callback)
    {
        string path = Path.Combine(savePath, fileName);
        // The task is not awaited, so DownLoad returns at once and callers have to poll IsDone.
        Task.Run(() => download(url, path));
    }

    public void Close()
    {
        mCancel.Cancel();
    }

    private async Task download(string url, string path)
    {
        try
        {
            // ResponseHeadersRead returns as soon as the headers arrive, so the body is read as a
            // stream and progress can update while it comes in.
            using (HttpResponseMessage response = await mClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, mCancel.Token))
            {
                response.EnsureSuccessStatusCode();
                // With no Content-Length, length is 0 and Progress stays 0 until the end sets it
                // to 1.
                long length = response.Content.Headers.ContentLength ?? 0;
                using (Stream input = await response.Content.ReadAsStreamAsync(mCancel.Token))
                using (FileStream output = File.Create(path))
                {
                    byte[] buffer = new byte[81920];
                    long received = 0;
                    int read;
                    while ((read = await input.ReadAsync(buffer, 0, buffer.Length, mCancel.Token)) > 0)
                    {
                        output.Write(buffer, 0, read);
                        received += read;
                        if (length > 0)
                        {
                            // Example: 40960 of 163840 bytes gives 0.25.
                            mProgress = (float)received / length;
                        }
                    }
                }
            }
            // Set only after the file stream is closed, so once IsDone is true the whole file is
            // on disk.
            mProgress = 1f;
            mIsDone = true;
        }
        catch (Exception e)
        {
            if (!mCancel.IsCancellationRequested)
            {
                Debug.LogError("Download failed: " + url + " " + e.Message);
            }
        }
    }
}
