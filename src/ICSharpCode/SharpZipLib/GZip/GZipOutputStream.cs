using System;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;


namespace ICSharpCode.SharpZipLib.GZip
{
	/// <summary>
	/// This filter stream is used to compress a stream into a "GZIP" stream.
	/// The "GZIP" format is described in RFC 1952.
	/// </summary>
	/// <example major="0.79">
	/// This sample shows how to create a gzip file
	/// <code>
	/// using System;
	/// using System.IO;
	/// 
	/// using ICSharpCode.SharpZipLib.GZip;
	/// 
	/// class MainClass
	/// {
	///		public static void Main(string[] args)
	///		{
	///			Crc32 crc = new Crc32();
	///			string[] names = Directory.GetFiles(args[0]);
	///			
	///			using ( FileStream stream = File.Create(args[1]) ) {
	///				using ( GZipOutputStream gzippedStream = new GZipOutputStream(stream) ) {				
	///					foreach (string fname in names) {
	///						FileStream fs = File.OpenRead(fname);
	///						byte[] block = new byte[fs.Length];
	///						fs.Read(block, 0, (int)fs.Length);
	///						gzippedStream.Write(block, 0, block.Length);
	///					}
	///				}
	///			}
	///		}
	/// }
	/// </code>
	/// </example>		
	public class GZipOutputStream : DeflaterOutputStream
	{
		#region Instance Fields
		/// <summary>
		/// CRC-32 value for uncompressed data
		/// </summary>
		protected Crc32 crc = new Crc32();
		
		/// <summary>
		/// Indicates if the header for the GZIP output stream has been written.
		/// This defaults to false.
		/// </summary>
		bool headerWritten_;
		#endregion
		
		#region Constructors
		/// <summary>
		/// Constructs a GZipOutputStream with the default buffer size
		/// </summary>
		/// <param name="baseOutputStream">
		/// The stream to write compressed data to
		/// </param>
		public GZipOutputStream(Stream baseOutputStream) : this(baseOutputStream, 4096)
		{
		}
		
		/// <summary>
		/// Creates a GZipOutputStream with the specified buffer size
		/// </summary>
		/// <param name="baseOutputStream">
		/// The stream to write compressed data to (GZIP format)
		/// </param>
		/// <param name="size">
		/// Size of the buffer to use 
		/// </param>
		public GZipOutputStream(Stream baseOutputStream, int size) : base(baseOutputStream, new Deflater(Deflater.DEFAULT_COMPRESSION, true), size)
		{
		}
		#endregion
		
		#region Public API
		/// <summary>
		/// Sets the active compression level (1-9).  The new level will be activated
		/// immediately.
		/// </summary>
		/// <param name="level">The compression level to set.</param>
		/// <exception cref="ArgumentOutOfRangeException">
		/// Level specfied is not supported.
		/// </exception>
		/// <see cref="Deflater.Deflater(int)"/>
		public void SetLevel(int level)
		{
			// Only values below 1 are rejected here, so level 0 cannot be set through this method.
			if ( level < 1 ) {
				throw new ArgumentOutOfRangeException("level");
			}
			
			deflater_.SetLevel(level);
		}
		
		/// <summary>
		/// Get the current compression level.
		/// </summary>
		/// <returns>The current compression level.</returns>
		public int GetLevel()
		{
			return deflater_.GetLevel();
		}
		
		/// <summary>
		/// Write given buffer to output updating crc
		/// </summary>
		/// <param name="buffer">Buffer to write</param>
		/// <param name="offset">Offset of first byte in buf to write</param>
		/// <param name="count">Number of bytes to write</param>
		public override void Write(byte[] buffer, int offset, int count)
		{
			// The header is written lazily, so nothing reaches the base stream before the first
			// write or Finish.
			if ( !headerWritten_ ) {
				WriteHeader();
			}
			// The CRC covers the uncompressed bytes, as the footer requires.
			crc.Update(new ArraySegment<byte>(buffer, offset, count));
			base.Write(buffer, offset, count);
		}
		
		/// <summary>
		/// Writes remaining compressed output data to the output stream 
		/// and closes the underlying stream.
		/// </summary>
		/// <exception cref="System.IO.IOException">
		/// An I/O error occurs.
		/// </exception>
		public override void Close()
		{
			// Finish runs first so the footer is written before the base stream closes. The base
			// stream is closed only when IsStreamOwner is set.
			Finish();
			if ( IsStreamOwner ) {
				baseOutputStream_.Close();
			}
		}
		
		/// <summary>
		/// Finish compression and write any footer information required to stream
		/// </summary>
		public override void Finish()
		{
			// If no data has been written a header should be added.
			if ( !headerWritten_ ) {
				// Empty input still yields a valid gzip stream: header, empty deflate data,
				// footer.
				WriteHeader();
			}
			
			// Remaining compressed output must be flushed before the footer is appended.
			base.Finish();
			
			// ISIZE is the input length modulo 2^32, stored little-endian. For example, 0x00012345
			// gives bytes 45 23 01 00.
			int totalin = unchecked((int)deflater_.TotalIn);
			int crcval = unchecked((int)( crc.Value & 0xFFFFFFFF));
			
			// The footer holds the CRC-32 followed by ISIZE, each as four little-endian bytes.
			byte[] gzipFooter = 
				{
					unchecked((byte)crcval), 
					unchecked((byte)(crcval >> 8)), 
					unchecked((byte)(crcval >> 16)), 
					unchecked((byte)(crcval >> 24)), 
					unchecked((byte)totalin), 
					unchecked((byte)(totalin >> 8)), 
					unchecked((byte)(totalin >> 16)), 
					unchecked((byte)(totalin >> 24))
				};
			
			baseOutputStream_.Write(gzipFooter, 0, gzipFooter.Length);
		}
		#endregion

		#region Support Routines

		/// <summary>
		/// Writes the GZIP header
		/// </summary>
		private void WriteHeader()
		{
			// The guard keeps the header to exactly one copy.
			if ( !headerWritten_ ) {
				headerWritten_ = true;
				
				// 10 byte header
				int mod_time = (int)((DateTime.Now.Ticks - new DateTime(1970, 1, 1).Ticks) / TimeSpan.TicksPerSecond);
				// The bytes are ID1 and ID2 (31, 139), CM 8 for deflate, FLG 0 for no optional
				// fields, four MTIME bytes, XFL 0, and OS 255.
				byte[] gzipHeader = { 
				                    	GZipConstants.ID1, GZipConstants.ID2, GZipConstants.CompressionMethodDeflate, 0, 
				                    	0, 0, 0, 0,
				                    	0, 255  // OS: unknown.
				                    };
				// MTIME is seconds since 1970, stored little-endian.
				gzipHeader[4] = (byte)mod_time;
				gzipHeader[5] = (byte)(mod_time >> 8);
				gzipHeader[6] = (byte)(mod_time >> 16);
				gzipHeader[7] = (byte)(mod_time >> 24);
				
				// The header goes straight to the base stream, bypassing the deflater.
				baseOutputStream_.Write(gzipHeader, 0, gzipHeader.Length);
			}
		}
		#endregion
	}
}
