using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ProspectorCommon
{
	/// <summary>
	/// Encrypts the password that the program keeps in its stored settings. The key is a text
	/// (the caller passes the user name with a constant), from which the AES key and IV are
	/// derived, so the same text and key always give the same result and only the same key
	/// reverses it.
	/// </summary>
	public class Encryption
	{
		private Encryption()
		{
		}

		/// <summary>
		/// Returns clearText encrypted with AES-256 (CBC, PKCS7) under a key and IV derived from
		/// key with SHA-256, as Base64 text. Null is treated as "".
		/// </summary>
		public static string Encrypt(string clearText, string key)
		{
			byte[] data = Encoding.UTF8.GetBytes(clearText == null ? "" : clearText);
			using (Aes aes = CreateAes(key))
			using (ICryptoTransform encryptor = aes.CreateEncryptor())
			{
				return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
			}
		}

		private static Aes CreateAes(string key)
		{
			byte[] keyBytes = Encoding.UTF8.GetBytes(key == null ? "" : key);
			Aes aes = Aes.Create();
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.PKCS7;
			using (SHA256 sha = SHA256.Create())
			{
				aes.Key = sha.ComputeHash(keyBytes);
				// The IV comes from the key hash, so a given key always encrypts a given text the
				// same way and the stored value can be compared.
				byte[] ivSource = sha.ComputeHash(aes.Key);
				byte[] iv = new byte[16];
				Array.Copy(ivSource, iv, iv.Length);
				aes.IV = iv;
			}
			return aes;
		}
	}
}
