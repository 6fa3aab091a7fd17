/*
 * Turns a native WinINet INTERNET_CACHE_ENTRY_INFO into a read-only managed object. ANSI strings
 * are marshalled into .NET strings, FILETIME values become local DateTime values, and the header
 * bytes are copied into a managed array. The raw source URL pointer is also kept for internal
 * callers.
 */
using System;

using System.Runtime.InteropServices;
namespace SytaRix.IECache
{
    public class CacheEntry
    {
        private string sourceUrlName;
        /// <summary>
        /// This is the native pointer itself, not a copy, so it refers to the buffer the entry was
        /// read from.
        /// </summary>
        private IntPtr sourceUrlNamePtr;
        private string localFileName;
        private Win32CacheEntryType cacheEntryType;
        private int userCount;
        private int hitRate;
        /// <summary>
        /// The low and high 32 bits of the entry's size; the full size is ((long)SizeHigh &lt;&lt;
        /// 32) | (uint)SizeLow.
        /// </summary>
        private int sizeLow;
        private int sizeHigh;
        private DateTime lastModifiedDate;
        private DateTime expireDate;
        private DateTime lastAccessDate;
        private DateTime lastSyncDate;
        private string fileExtension;
        private byte[] headerInfo;

        public string SourceUrlName { get { return sourceUrlName; } }
        internal IntPtr SourceUrlNamePtr{ get { return sourceUrlNamePtr; } }
        public string LocalFileName { get { return localFileName; } }
        public Win32CacheEntryType EntryType { get { return cacheEntryType; } }
        public int UserCount { get { return userCount; } }
        public int HitRate { get { return hitRate; } }
        public int SizeLow { get { return sizeLow; } }
        public int SizeHigh { get { return sizeHigh; } }
        public DateTime LastModifiedDate { get { return lastModifiedDate; } }
        public DateTime ExpireDate { get { return expireDate; } }
        public DateTime LastAccessDate { get { return lastAccessDate; } }
        public DateTime LastSyncDate { get { return lastSyncDate; } }
        public string FileExtension { get { return fileExtension; } }
        public byte[] HeaderInfo { get { return headerInfo; } }

        internal CacheEntry(INTERNET_CACHE_ENTRY_INFO entryInfo)
        {
            this.sourceUrlName = Marshal.PtrToStringAnsi(entryInfo.lpszSourceUrlName);
            this.sourceUrlNamePtr = entryInfo.lpszSourceUrlName;
            this.localFileName = Marshal.PtrToStringAnsi(entryInfo.lpszLocalFileName);
            this.cacheEntryType = entryInfo.CacheEntryType;
            this.userCount = entryInfo.dwUserCount;
            this.hitRate = entryInfo.dwHitRate;
            this.sizeLow = entryInfo.dwSizeLow;
            this.sizeHigh = entryInfo.dwSizeHigh;
            // DateTime.FromFileTime converts to local time and throws for negative FILETIME
            // values.
            this.lastModifiedDate = DateTime.FromFileTime(entryInfo.LastModifiedTime.dateTime);
            this.expireDate = DateTime.FromFileTime(entryInfo.ExpireTime.dateTime);
            this.lastAccessDate = DateTime.FromFileTime(entryInfo.LastAccessTime.dateTime);
            this.lastSyncDate = DateTime.FromFileTime(entryInfo.LastSyncTime.dateTime);
            this.fileExtension = Marshal.PtrToStringAnsi(entryInfo.lpszFileExtension);
            // The header is copied one byte at a time over dwHeaderInfoSize bytes, so a size of 0
            // gives an empty array and the pointer is never read.
            this.headerInfo = new byte[entryInfo.dwHeaderInfoSize];

            IntPtr ptr = entryInfo.lpHeaderInfo;

            for (int i = 0; i < entryInfo.dwHeaderInfoSize; ++i)
            {
                headerInfo[i] = Marshal.ReadByte(ptr);
                ptr = IntPtr.Add(ptr, 1);
            }
        }
    }
}
