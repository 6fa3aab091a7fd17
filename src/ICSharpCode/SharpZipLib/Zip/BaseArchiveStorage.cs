using System.IO;

namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// BaseArchiveStorage provides common <see cref="IArchiveStorage"/> functionality.
	/// </summary>
	/// <remarks>The updating functions supplied by this class are not guaranteed to work under all conditions
	/// making it unsuitable for many applications.  Setting the <see cref="ZipFile.IsStreamOwner"/> appropriately
	/// when creating the <see cref="ZipFile"/> can be one workaround to problems.</remarks>
	public abstract class BaseArchiveStorage : IArchiveStorage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseArchiveStorage"/> class.
		/// </summary>
		/// <param name="updateMode">The update mode.</param>
		public BaseArchiveStorage(FileUpdateMode updateMode)
		{
			// The mode is set once here and has no setter, so it stays fixed for the life of the
			// storage.
			updateMode_ = updateMode;
		}
		
		/// <summary>
		/// Gets a temporary output <see cref="Stream"/> for performing updates on.
		/// </summary>
		/// <returns>Returns the temporary output stream.</returns>
		public abstract Stream GetTemporaryOutput();
		
		/// <summary>
		/// Converts a temporary <see cref="Stream"/> to its final form.
		/// </summary>
		/// <returns>Returns a <see cref="Stream"/> that can be used to read
		/// the final storage for the archive.</returns>
		public abstract Stream ConvertTemporaryToFinal();
		
		/// <summary>
		/// Makes a temporary copy of a <see cref="Stream"/>.
		/// </summary>
		/// <param name="stream">The <see cref="Stream"/> to copy.</param>
		/// <returns>Returns a temporary output <see cref="Stream"/> that is a copy of the input.</returns>
		public abstract Stream MakeTemporaryCopy(Stream stream);
		
		/// <summary>
		/// Return a <see cref="Stream"/> suitable for performing direct updates on the original source.
		/// </summary>
		/// <param name="stream">The current stream.</param>
		/// <returns>Returns a stream suitable for direct updating.</returns>
		/// <remarks>If this method returns null then indirect updating is necessary.</remarks>
		public abstract Stream OpenForDirectUpdate(Stream stream);
		
		/// <summary>
		/// Disposes this instance.
		/// </summary>
		public abstract void Dispose();
		
		/// <summary>
		/// Gets the <see cref="FileUpdateMode"/> for this instance.
		/// </summary>
		public FileUpdateMode UpdateMode
		{
			// Derived classes read the mode only through this property, because the backing field
			// is private.
			get { return updateMode_; }
		}

		#region Instance Fields
		/// <summary>
		/// Subclasses decide from this value how updates are applied, but this base class only
		/// keeps it and never acts on it.
		/// </summary>
		private FileUpdateMode updateMode_;
		#endregion
	}
}
