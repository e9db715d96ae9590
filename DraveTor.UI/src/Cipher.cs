/*
 * Static helper that encrypts and decrypts strings and byte arrays with Rijndael, using the key
 * and IV arrays held in the class. Every public method first calls InitaliseCipher, which builds
 * the encryptor, decryptor and UTF-8 encoder and keeps them in static fields for reuse. String
 * forms turn UTF-8 text into cipher bytes and then into Base64, and reverse those steps.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DraveTor.UI
{
	class Cipher
	{
		static ICryptoTransform encryptor;
		static ICryptoTransform decryptor;
		static UTF8Encoding encoder;

		static byte[] key = new byte[]
		{
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
		};
		static byte[] vector = new byte[]
		{
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
		};

		internal static void InitaliseCipher()
		{
			// When either transform is missing, both are rebuilt along with the encoder;
			// afterwards, all calls share these instances.
			if ((null == encryptor) || (null == decryptor))
			{
				RijndaelManaged RMCrypto = new RijndaelManaged();
				// RijndaelManaged defaults apply: CBC mode with PKCS7 padding and 16-byte blocks.
				// A 5-byte input therefore yields 16 bytes, and a 16-byte input yields 32.
				encryptor = RMCrypto.CreateEncryptor(key, vector);
				decryptor = RMCrypto.CreateDecryptor(key, vector);
				encoder = new UTF8Encoding();
			}
		}

		internal static string Encrypt(string unencrypted)
		{
			InitaliseCipher();
			return System.Convert.ToBase64String(Encrypt(encoder.GetBytes(unencrypted)));
		}

		internal static string Decrypt(string encrypted)
		{
			InitaliseCipher();
			// Input must be Base64 of bytes made by Encrypt; otherwise FromBase64String or the
			// padding check throws.
			return encoder.GetString(Decrypt(System.Convert.FromBase64String(encrypted)));
		}

		internal static byte[] Encrypt(byte[] buffer)
		{
			InitaliseCipher();
			return Transform(buffer, encryptor);
		}

		internal static byte[] Decrypt(byte[] buffer)
		{
			InitaliseCipher();
			return Transform(buffer, decryptor);
		}

		private static byte[] Transform(byte[] buffer, ICryptoTransform transform)
		{
			MemoryStream stream = new MemoryStream();

			// Disposing the CryptoStream writes the final padded block into the memory stream,
			// which is why ToArray is read only after the using block.
			using(CryptoStream cs = new CryptoStream(stream, transform, CryptoStreamMode.Write))
			{
				cs.Write(buffer, 0, buffer.Length);
			}
			return stream.ToArray();
		}
	}
}
