using System;
using System.Text;
using System.Runtime.InteropServices;

namespace SytaRix.IECache
{
	/// <summary>
	/// Win32 IE Cache API functions reference
	/// </summary>
	internal class Win32IECacheAPI
	{
		/// <summary>
		/// defined in winerror.h
		/// </summary>
		internal const int ERROR_NO_MORE_FILES=0x12;
		/// <summary>
		/// defined in winerror.h
		/// </summary>
		internal const int ERROR_NO_MORE_ITEMS=259;
		/// <summary>
		/// FormatMessage flags, defined in winbase.h
		/// </summary>
		private const int FORMAT_MESSAGE_IGNORE_INSERTS=0x200;
		private const int FORMAT_MESSAGE_FROM_SYSTEM=0x1000;

		/// <summary>
		/// Formats a message string. 
		/// The function requires a message definition as input. 
		/// The definition can come from a buffer passed into the function. 
		/// It can come from a message table resource in an already-loaded module. 
		/// Or the caller canask the function to search the system's 
		/// message-table resource(s) for the message definition. 
		/// The function finds the message definition in a message table resource 
		/// based on a message identifier and a language identifier. 
		/// The function copies the formatted message text to an output buffer, 
		/// processing any embedded insert sequences if requested. 
		/// Return Value: 
		/// If the function succeeds, the return value is the number 
		/// of characters stored in the output buffer, excluding the 
		/// terminating null character. 
		/// If the function fails, the return value is zero. 
		/// To get extended error information, call GetLastError.
		/// </summary>
		[DllImport("kernel32")]
		private static extern int FormatMessage(
			int flags,
			IntPtr source,
			int messageId,
			int languageId,
			StringBuilder buffer,
			int size,
			IntPtr arguments
			);

		/// <summary>
		/// Extracts the next Internet Explorer cache or 
		/// cookie entry in the current enumeration. Stores the entry 
		/// in the cache.
		/// </summary>
		/// <param name="hEnumHandle">In. 
		/// The enumeration handle of the current enumeration, 
		/// as returned by a previous call to FindFirstUrlCacheEntry.
		/// </param>
		/// <param name="lpNextCacheEntryInfo">Out. 
		/// Pointer to an INTERNET_CACHE_ENTRY_INFO structure that 
		/// receives the enumerated entry's information when the 
		/// function returns. In case the buffer isn't enough 
		/// also returns the necessary size in 
		/// lpdwNextCacheEntryInfoBufferSize
		/// </param>
		/// <param name="lpdwNextCacheEntryInfoBufferSize">
		/// In and Out. 
		/// in. A pointer to an unsigned long integer variable that 
		/// contains the size of the buffer pointed to by 
		/// lpNextCacheEntryInfo. 
		/// out. If the buffer is not large enough this value 
		/// returns the needed size of the 
		/// lpNextCacheEntryInfo argument. In this case the function 
		/// returns FALSE and GetLastError reports an 
		/// ERROR_INSUFFICIENT_BUFFER error.
		/// </param>
		/// <returns>
		/// BOOL. Return Value. If /// the function succeeds, it 
		/// returns nonzero and lpNextCacheEntryInfo points to the 
		/// enumerated INTERNET_CACHE_ENTRY_INFO structure. 
		/// If no more items /// are found or the handle is no longer 
		/// valid, FALSE is returned, and the caller should call 
		/// GetLastError to determine whether the function failed, 
		/// or simply exhausted /// the enumeration. 
		/// </returns>
		[DllImport("wininet.dll", SetLastError=true)]
		internal static extern int FindNextUrlCacheEntry(
			IntPtr hEnumHandle ,
			IntPtr lpNextCacheEntryInfo,
			ref int lpdwNextCacheEntryInfoBufferSize);

		/// <summary>
		/// Retrieves the first Internet Explorer cache entry.
		/// </summary>
		/// <param name="lpszUrlSearchPattern">
		/// The pointer to a null-terminated string containing the form of 
		/// desired URLs. 
		/// If the lpszUrlSearchPattern parameter is NULL, the function enumerates
		/// all cache entries, regardless of search pattern.
		/// Passed as parameter to FindFirstUrlCacheEntry.</param>
		/// <param name="lpFirstCacheEntryInfo">In. 
		/// Pointer to a buffer that is passed to be filled with information about 
		/// the cache entry. Similar structure. 
		/// Out.
		/// Info on structures is returned by reference.
		/// </param>
		/// <param name="lpdwFirstCacheEntryInfoBufferSize">
		/// In and Out: A pointer to an unsigned long integer variable 
		/// that contains the size of the buffer pointed to by 
		/// lpFirstCacheEntryInfo.If the buffer is to small this value
		/// returns the needed size from lpdwFirstCacheEntryInfoBufferSize
		/// </param>
		/// <returns>Return value. Return Value. 
		/// If the function succeeds, the return value is an enumeration 
		/// handle to be used in subsequent calls to FindNextUrlCacheEntry.
		/// If the function fails, the return value is NULL.
		/// </returns>
		[DllImport("wininet.dll", SetLastError=true)]
		internal static extern IntPtr FindFirstUrlCacheEntry(
			string lpszUrlSearchPattern,
			IntPtr 
			lpFirstCacheEntryInfo,
			ref int lpdwFirstCacheEntryInfoBufferSize);

		/// <summary>
		/// Closes the enumeration handle returned by FindFirstUrlCacheEntry.
		/// </summary>
		[DllImport("wininet.dll", SetLastError=true)]
		internal static extern int FindCloseUrlCache(IntPtr hEnumHandle);

		/// <summary>
		/// Removes the file that is associated with the source name from the cache,
		///  if the file exists.
		/// </summary>
		/// <param name="lpszUrlName">In. Pointer to a null-terminated 
		/// string that contains the source name of the 
		/// item to be removed from cache.
		/// The string must be UNICODE,
		/// and be built with this pattern
		/// wchar_name = T( charName )
		/// </param>
		/// <returns>BOOL. True if deletion was done.</returns>
		[DllImport("wininet.dll",  
			CharSet=CharSet.Unicode , SetLastError=true)]
		internal static extern int DeleteUrlCacheEntryW(
			[MarshalAs(UnmanagedType.LPWStr)] string lpszUrlName);
		
		/// <summary>
		/// Private constructor restricts 
		/// any attempt to create instances of this class.
		/// </summary>
		private Win32IECacheAPI() {}

		/// <summary>
		/// Gets human readable explanation of the last system error 
		/// from GetLastError and 
		/// returns it as a .NET string.
		/// </summary>
		/// <returns>string. </returns>
		public static string FormatMessage()
		{
			string strResult="";
			try
			{
				StringBuilder sb=new StringBuilder(1024);
				// Arguments are evaluated before the native call, so the error code read here is
				// the one left by the earlier wininet call made with SetLastError=true. Call this
				// right after that failure, before any other call can change it. The text comes
				// from the system's message table into sb. A zero return is FormatMessage's
				// failure value and maps to "[Unknown]".
				if (FormatMessage( 
					/*flags*/ FORMAT_MESSAGE_FROM_SYSTEM | FORMAT_MESSAGE_IGNORE_INSERTS,
					/*source*/ new IntPtr(),
					/*messageId*/ Marshal.GetLastWin32Error(),
					/*languageId*/ 0,
					/*buffer*/ sb,
					/*size*/ sb.Capacity,
					/*arguments*/ new IntPtr()
					)!=0)
					strResult=sb.ToString();
				else
					strResult="[Unknown]";
			}
			catch
			{
				// Any exception from the native call also yields "[Unknown]", so callers always
				// get a string back.
				strResult="[Unknown]";
			}
			return strResult;
		}
	}
}
