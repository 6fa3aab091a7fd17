using System;
using System.IO;

namespace ICSharpCode.SharpZipLib.Core
{

	/// <summary>
	/// Stream utilities
	/// </summary>
	public sealed class StreamUtils {

		/// <summary>
		/// Read from a stream ensuring the buffer is full
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="buffer">
		/// The buffer to fill
		/// </param>
		public static void ReadFully(Stream stream, byte[] buffer)
		{
			// Asks for the whole buffer. For an empty buffer, count is 0, so nothing is read and
			// it returns at once.
			ReadFully(stream, buffer, 0, buffer.Length);
		}

		/// <summary>
		/// Fill buffer from the stream ensuring that every byte is read
		/// </summary>
		/// <param name="stream">
		/// The stream to Read from.
		/// </param>
		/// <param name="buffer">
		/// The buffer to fill.
		/// </param>
		/// <param name="offset">
		/// The offset into the buffer to start at.
		/// </param>
		/// <param name="count">
		/// The number of bytes to read.
		/// </param>
		public static void ReadFully(Stream stream, byte[] buffer, int offset, int count)
		{
            if (stream == null)
                throw new ArgumentNullException("stream");

            if (buffer == null)
                throw new ArgumentNullException("buffer");

            // offset and count can be -ve
            if ((offset < 0) || (offset > buffer.Length))
                throw new ArgumentOutOfRangeException("offset");

            // With the offset check this allows offset == buffer.Length only with count 0. For
            // example, length 10, offset 10, count 0 reads nothing.
            if ((count < 0) || ((offset + count) > buffer.Length))
                throw new ArgumentOutOfRangeException("count");

			// Stream.Read may return fewer bytes than asked, so reading repeats until count
			// reaches zero. For example, 100 wanted may arrive as 60 then 40.
			while (count > 0) {
				int readCount = stream.Read(buffer, offset, count);
				// A zero return means the stream ended before count bytes arrived. Bytes already
				// read stay in the buffer when this throws.
				if(readCount <= 0) {
					throw new EndOfStreamException();
				}
				offset += readCount;
				count -= readCount;
			}
		}

		/// <summary>
		/// Copy the contents of one <see cref="Stream"/> to another.
		/// </summary>
		/// <param name="source">The stream to source data from.</param>
		/// <param name="destination">The stream to write data to.</param>
		/// <param name="buffer">The buffer to use during copying.</param>
		public static void Copy(Stream source, Stream destination, byte[] buffer)
		{
            if (source == null)
                throw new ArgumentNullException("source");

            if (destination == null)
                throw new ArgumentNullException("destination");

            if (buffer == null)
                throw new ArgumentNullException("buffer");

            if (buffer.Length < 128)
                throw new ArgumentException("Buffer is too small", "buffer");

			bool copying = true;
			
			while (copying) {
				// Each pass reads up to a full buffer and writes only the bytes actually read.
				int bytesRead = source.Read(buffer, 0, buffer.Length);
				if (bytesRead > 0) {
					destination.Write(buffer, 0, bytesRead);
				} else {
					// Flush runs once, after the source is exhausted. Neither stream is closed,
					// and the source is left at its end.
					destination.Flush();
					copying = false;
				}
			}
		}

		/// <summary>
		/// Initialise an instance of <see cref="StreamUtils"></see>
		/// </summary>
		private StreamUtils()
		{
		}
	}
}
