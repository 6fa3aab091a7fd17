using System.IO;

namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// An implementation of <see cref="IStaticDataSource"/> for files stored on disk.  
	/// </summary>
	internal class StaticDiskDataSource : IStaticDataSource
	{
		#region IStaticDataSource Members
		
		/// <summary>
		/// Initialise a new instance of StaticDiskDataSource.
		/// </summary>
		/// <param name="fileName">The name of the file to obtain data from.</param>
		public StaticDiskDataSource(string fileName)
		{
			// The name is only stored here; nothing checks the file exists until GetSource opens
			// it.
			fileName_ = fileName;
		}
		
		/// <summary>
		/// Get a <see cref="Stream"/> providing data.
		/// </summary>
		/// <returns>Returns a <see cref="Stream"/> provinding data.</returns>
		public Stream GetSource()
		{
			// Each call opens a new read-only stream, and the caller must dispose it.
			return File.OpenRead(fileName_);
		}
		#endregion
		
		#region Instance Fields
		private string fileName_;
		#endregion
	}
}
