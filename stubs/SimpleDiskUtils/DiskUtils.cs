// Stand-in for the disk-space plugin: free megabytes on the drive holding the save folder.
using System;
using System.IO;
using UnityEngine;

namespace SimpleDiskUtils
{
    public static class DiskUtils
    {
        /// <summary>
        /// When set, or when DISK_FREE_MB is set, this value replaces the measured drive space that
        /// the plugin reports.
        /// </summary>
        public static int? FreeSpaceOverride;

        public static int CheckAvailableSpace(bool isExternalStorage = true)
        {
            if (FreeSpaceOverride.HasValue)
            {
                return FreeSpaceOverride.Value;
            }
            string setting = Environment.GetEnvironmentVariable("DISK_FREE_MB");
            if (!string.IsNullOrEmpty(setting))
            {
                return int.Parse(setting);
            }
            return (int)(new DriveInfo(Application.persistentDataPath).AvailableFreeSpace / (1024 * 1024));
        }
    }
}
