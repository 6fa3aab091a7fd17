using System;
using System.Runtime.InteropServices;

using SytaRix.IECache;

namespace SytaRix.IECache
{
    /// <summary>
    /// This class exposes operations to work with the internet explorer cache file.
    /// </summary>
	public class IECache
	{
        private const int BUFFERSIZE = 4096;

		public IECache()
		{
		}

        /// <summary>
        /// Delete the given cache entry from the ie cache file.
        /// </summary>
        /// <param name="entry">The cache entry to delete.</param>
        public void DeleteCacheEntry(CacheEntry entry)
        {
            // Any failure reaches the caller as an IECacheException carrying the Win32 message,
            // including the one thrown just below.
            try
            {
                // A zero return means the delete failed. The entry is identified by its source URL
                // only.
                if(Win32IECacheAPI.DeleteUrlCacheEntryW(entry.SourceUrlName) == 0)
                {
                    throw new IECacheException("Could not delete cache entry. Error: " + Win32IECacheAPI.FormatMessage());
                }
            }
            catch(Exception e)
            {
                throw new IECacheException("Could not delete cache entry. Error: " + Win32IECacheAPI.FormatMessage(), e);
            }
        }

        /// <summary>
        /// Returns all cache - entries in the ie cache file.
        /// </summary>
        /// <returns>A list with all cache entries.</returns>
        public CacheEntryCollection GetCacheEntries()
        {
            return GetCacheEntries(CacheEntryType.All);
        } 
    
        /// <summary>
        /// Returns cache - entries in the ie cache file, matching the given cache entry type.
        /// </summary>
        /// <param name="entryType">Type of cache entries which should be returned.</param>
        /// <returns>A list with all cache entries matching the given cache entry type.</returns>
        public CacheEntryCollection GetCacheEntries(CacheEntryType entryType)
        {            
            /*
             * We need a buffer to return the requested information from the win32 api function call.
             * The function writes the results into this buffer and returns true or false depending on success of operation.
             * The entry's strings and headers follow the structure in the same buffer, so the buffer holds
             * BUFFERSIZE bytes and the structure is read from its start after each call.
             */
            INTERNET_CACHE_ENTRY_INFO cacheEntryInfo = new INTERNET_CACHE_ENTRY_INFO();
            cacheEntryInfo.dwStructSize = 80;
            IntPtr buffer = Marshal.AllocHGlobal(BUFFERSIZE);
            Marshal.StructureToPtr(cacheEntryInfo, buffer, false);
            // The API writes the size it used or needs back through this ref argument, so it is
            // reset to the full buffer before every call.
            int cacheEntryInfoBufferSize = BUFFERSIZE;

            /*
             * Iterate through the cache entries with win32 api functions.
             * A cache entry is identified by this handle. The handle will be initialized by a call to FindFirstUrlCacheEntry.
             * Subsequent calls to FindNextUrlCacheEntry with the same search pattern (null) 
             * will iterate all items in the ie cache.
             */
            IntPtr cacheEntryHandle = IntPtr.Zero;

            // The buffer is freed and the search handle closed however the enumeration ends.
            try
            {
                /*
                 * Initialize the iteration process.
                 */
                try
                {
                    cacheEntryHandle = Win32IECacheAPI.FindFirstUrlCacheEntry(null, buffer, ref cacheEntryInfoBufferSize);
                    cacheEntryInfo = (INTERNET_CACHE_ENTRY_INFO)Marshal.PtrToStructure(buffer, typeof(INTERNET_CACHE_ENTRY_INFO));
                }
                catch(Exception e)
                {
                    throw new IECacheException("Could not get first cache entry. Error: " + Win32IECacheAPI.FormatMessage(), e);
                }

                CacheEntryCollection cacheEntries = new CacheEntryCollection();
                /*
                 * If the handle is 0, then either an error occured or there are no items in the ie cache.
                 * If there are no items in the cache, the last win32 error code will be 259.
                 */
                if(cacheEntryHandle == IntPtr.Zero)
                {
                    if(Marshal.GetLastWin32Error() == Win32IECacheAPI.ERROR_NO_MORE_ITEMS)
                    {
                        return cacheEntries;
                    }
                    else
                    {
                        throw new IECacheException("Could not get first cache entry. Error: " + Win32IECacheAPI.FormatMessage());
                    }
                }
                /*
                 * Iterate all cache entries and create for each a managed clr object.
                 */
                do
                {
                    // Filters by the flag bits of the entry just read. CacheEntryType.All and any
                    // other value fall to the default case and keep every entry.
                    switch(entryType)
                    {
                        // Temporary files are the entries that carry neither the cookie bit nor the
                        // URL history bit.
                        case(CacheEntryType.TemporaryFile):
                        {
                            if(((cacheEntryInfo.CacheEntryType & Win32CacheEntryType.Cookie) != Win32CacheEntryType.Cookie) && 
                                ((cacheEntryInfo.CacheEntryType & Win32CacheEntryType.UrlHistory) != Win32CacheEntryType.UrlHistory))
                            {
                                cacheEntries.Add(new CacheEntry(cacheEntryInfo));
                            }
                            break;
                        }
                        case(CacheEntryType.Cookie):
                        {
                            if((cacheEntryInfo.CacheEntryType & Win32CacheEntryType.Cookie) == Win32CacheEntryType.Cookie)
                            {
                                cacheEntries.Add(new CacheEntry(cacheEntryInfo));
                            }
                            break;
                        }
                        case(CacheEntryType.UrlHistory):
                        {
                            if((cacheEntryInfo.CacheEntryType & Win32CacheEntryType.UrlHistory) == Win32CacheEntryType.UrlHistory)
                            {
                                cacheEntries.Add(new CacheEntry(cacheEntryInfo));
                            }
                            break;
                        }
                        default:
                        {
                            cacheEntries.Add(new CacheEntry(cacheEntryInfo));
                            break;
                        }
                    }
                
                    //nachste Cache - Element holen:
                    cacheEntryInfoBufferSize = BUFFERSIZE;
                    try
                    {
                        // A zero result counts as an error only when the last Win32 error is not
                        // ERROR_NO_MORE_ITEMS. That code ends the loop below instead.
                        int iterationHandleResult = Win32IECacheAPI.FindNextUrlCacheEntry(cacheEntryHandle, buffer, ref cacheEntryInfoBufferSize);
                        if((iterationHandleResult == 0) && (Marshal.GetLastWin32Error() != Win32IECacheAPI.ERROR_NO_MORE_ITEMS))
                        {
                            throw new IECacheException("Could not get next cache entry. Error: " + Win32IECacheAPI.FormatMessage());
                        }            
                        cacheEntryInfo = (INTERNET_CACHE_ENTRY_INFO)Marshal.PtrToStructure(buffer, typeof(INTERNET_CACHE_ENTRY_INFO));
                    }
                    catch(Exception e)
                    {
                        // Wraps both API failures and the exception thrown above, so callers only ever
                        // see IECacheException.
                        throw new IECacheException("Could not get next cache entry. Error: " + Win32IECacheAPI.FormatMessage(), e);
                    }
                }while(Marshal.GetLastWin32Error() != Win32IECacheAPI.ERROR_NO_MORE_ITEMS);

                // Entries come back in enumeration order. Filtered-out entries are still read, just
                // not kept.
                return cacheEntries;
            }
            finally
            {
                if(cacheEntryHandle != IntPtr.Zero)
                {
                    Win32IECacheAPI.FindCloseUrlCache(cacheEntryHandle);
                }
                Marshal.FreeHGlobal(buffer);
            }
        }    
	}
}
