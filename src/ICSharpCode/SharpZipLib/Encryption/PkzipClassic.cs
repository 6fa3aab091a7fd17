using System;
using System.Security.Cryptography;

using ICSharpCode.SharpZipLib.Checksum;

namespace ICSharpCode.SharpZipLib.Encryption
{

	/// <summary>
	/// PkzipClassic embodies the classic or original encryption facilities used in Pkzip archives.
	/// While it has been superceded by more recent and more sophisticated encryption mechanisms,
	/// it is still widely used and forms the basis for these mechanisms.
	/// </summary>
	/// <example> This sample shows how to create a pkzip decryption symmetric algorithm.
	/// <code>
	/// using System;
	/// using System.IO;
	/// using System.Text;
	/// using System.Security.Cryptography;
	/// using ICSharpCode.SharpZipLib.Checksums;
	/// using ICSharpCode.SharpZipLib.Encryption;
	///
	/// class PkzipTest
	/// {
	/// 	static void Main(string[] args)
	/// 	{
	/// 		if ( args.Length < 2 ) {
	/// 			Console.WriteLine("Args are infile outfile password");
	/// 			return;
	/// 		}
	/// 		
	/// 		string inFile = args[0];
	/// 		string outFile = args[1];
	/// 		
	/// 		string password = null;
	/// 		if ( args.Length > 2 ) {
	/// 			 password = args[2];
	/// 		}
	/// 		
	/// 		FileStream inStream = File.OpenRead(inFile);
	/// 		FileStream outStream = File.Create(outFile);
	/// 		
	/// 		SymmetricAlgorithm algorithm = new PkzipClassicManaged();
	/// 		
	/// 		ICryptoTransform transform;
	/// 		
	/// 		if ( password == null ) {
	/// 			transform = algorithm.CreateDecryptor();
	/// 		}
	/// 		else {
	/// 			Byte[] rawPassword = new Byte[password.Length];
	/// 			for (int i = 0; i < password.Length; i++) {
	/// 					rawPassword[i] = (Byte)password[i];
	/// 			}
	/// 			transform = algorithm.CreateDecryptor(rawPassword, null);
	/// 		}
	/// 		
	/// 		CryptoStream cryptStream = new CryptoStream(outStream, transform, CryptoStreamMode.Write);
	/// 		
	/// 		int bytesRead;
	/// 		const int CHUNK_SIZE = 2048;
	/// 		byte[] buffer = new byte[CHUNK_SIZE];
	/// 		while ( (bytesRead = inStream.Read(buffer, 0, CHUNK_SIZE)) != 0 ) {
	/// 			cryptStream.Write(buffer, 0, bytesRead);
	/// 		}
	/// 		
	/// 		cryptStream.Flush();
	/// 		cryptStream.Close();
	/// 	}
	/// }
	/// </code>
	/// </example>
	/// <seealso cref="PkzipClassicManaged"/>
	/// <seealso cref="PkzipClassicEncryptCryptoTransform"/>
	/// <seealso cref="PkzipClassicDecryptCryptoTransform"/>
	public abstract class PkzipClassic : SymmetricAlgorithm
	{
		#region Key Generation

		/// <summary>
		/// Generates new encryption keys based on given seed
		/// </summary>
		/// <param name="seed">The seed to generate keys with.</param>
		/// <returns>A new key value for the PkzipClassic Cipher.</returns>
		static public byte[] GenerateKeys(byte[] seed)
		{
			// Both null and empty seeds are rejected, so the loop always runs at least once.
			if ( seed == null ) {
				throw new ArgumentNullException("seed");
			}

			if ( seed.Length == 0 ) {
				throw new ArgumentException("Length is zero", "seed");
			}

			// These are the fixed starting values of the classic zip cipher. Any change makes the
			// keys incompatible with other zip tools.
			uint[] newKeys = {
				0x12345678,
				0x23456789,
				0x34567890		
			};

			// Each seed byte updates the three keys in this order, and each step uses the value
			// just produced by the one before. Key 1 takes the low byte of the new key 0, and key
			// 2 takes the top byte of the new key 1. The uint arithmetic relies on wrapping modulo
			// 2^32.
			for (int i = 0; i < seed.Length; ++i) {
				newKeys[0] = ComputeCrc32(newKeys[0], seed[i]);
				newKeys[1] = newKeys[1] + ( (byte)newKeys[0] );
				newKeys[1] = newKeys[1] * 134775813 + 1;
				newKeys[2] = ComputeCrc32(newKeys[2], (byte)(newKeys[1] >> 24));
			}

			// The three keys are packed least significant byte first, four bytes each, into 12
			// bytes. For example, the starting value 0x12345678 would come out as 78 56 34 12.
			byte[] result = new byte[12];
			result[ 0] = (byte) (newKeys[0] & 0xff);
			result[ 1] = (byte)((newKeys[0] >>  8) & 0xff);
			result[ 2] = (byte)((newKeys[0] >> 16) & 0xff);
			result[ 3] = (byte)((newKeys[0] >> 24) & 0xff);
			result[ 4] = (byte) (newKeys[1] & 0xff);
			result[ 5] = (byte)((newKeys[1] >>  8) & 0xff);
			result[ 6] = (byte)((newKeys[1] >> 16) & 0xff);
			result[ 7] = (byte)((newKeys[1] >> 24) & 0xff);
			result[ 8] = (byte) (newKeys[2] & 0xff);
			result[ 9] = (byte)((newKeys[2] >>  8) & 0xff);
			result[10] = (byte)((newKeys[2] >> 16) & 0xff);
			result[11] = (byte)((newKeys[2] >> 24) & 0xff);

			return result;
		}

		// The package's Crc32.ComputeCrc32 is internal: the same one-byte CRC-32 step, bit by bit.
		static uint ComputeCrc32(uint oldCrc, byte bval)
		{
			uint crc = oldCrc ^ bval;
			for (int k = 0; k < 8; ++k) {
				crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			return crc;
		}
		#endregion
	}
}
