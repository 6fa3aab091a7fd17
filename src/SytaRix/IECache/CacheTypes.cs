using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SytaRix.IECache
{
    /// <summary>
    /// Flag bits of a cache entry as wininet reports them.
    /// </summary>
    [Flags]
    public enum Win32CacheEntryType
    {
        Cookie = 0x00100000,
        UrlHistory = 0x00200000
    }

    /// <summary>
    /// Which entries IECache.GetCacheEntries returns.
    /// </summary>
    public enum CacheEntryType
    {
        All,
        TemporaryFile,
        Cookie,
        UrlHistory
    }

    public class CacheEntryCollection : List<CacheEntry>
    {
    }

    /// <summary>
    /// A FILETIME read as one 64-bit value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FileTime
    {
        public long dateTime;
    }

    /// <summary>
    /// wininet's INTERNET_CACHE_ENTRY_INFO.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct INTERNET_CACHE_ENTRY_INFO
    {
        public int dwStructSize;
        public IntPtr lpszSourceUrlName;
        public IntPtr lpszLocalFileName;
        public Win32CacheEntryType CacheEntryType;
        public int dwUserCount;
        public int dwHitRate;
        public int dwSizeLow;
        public int dwSizeHigh;
        public FileTime LastModifiedTime;
        public FileTime ExpireTime;
        public FileTime LastAccessTime;
        public FileTime LastSyncTime;
        public IntPtr lpHeaderInfo;
        public int dwHeaderInfoSize;
        public IntPtr lpszFileExtension;
        public int dwExemptDelta;
    }
}
