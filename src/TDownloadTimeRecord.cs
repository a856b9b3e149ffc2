/*
 * Holds a file name and download start time, both reset by its constructor.
 */
using System;

public struct TDownloadTimeRecord
{
    public string FileName;
    public float StarTime;

    public TDownloadTimeRecord(Int32 Value)
    {
        FileName = string.Empty;
        StarTime = 0;
    }
}
