using System.IO;

namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// An implementation of <see cref="IDynamicDataSource"/>  for files stored on the local disk.
	/// </summary>
	internal class DynamicDiskDataSource : IDynamicDataSource
	{
		#region IDynamicDataSource Members
		
		/// <summary>
		/// Returns a <see cref="Stream"/> for the use of a named file.
		/// </summary>
		/// <param name="entry">The <see cref="ZipEntry"/> to provide a <see cref="Stream"/> for.</param>
		/// <param name="name">The file name to provide data for.</param>
		/// <returns>Returns a stream for the required file.</returns>
		public Stream GetSource(ZipEntry entry, string name)
		{
			Stream result = null;
			// A null name returns a null stream instead of throwing, so callers must check the
			// result.
			if ( name != null ) {
				// The entry argument is never used; only the name picks the file.
				result = File.OpenRead(name);
			}
			return result;
		}
		#endregion
	}
}
