/*
 * Encrypts text with DES in CBC mode into Base64, always under the built-in key, and decrypts
 * Base64 under a given key, where null means the built-in one.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ClientSDK.Utils {

	public static class Crypto {
		private const string DefaultKey = "Gamepass";

		private static DES Create(string key) {
			DES des = DES.Create();
			// Key and IV share these bytes, so the key must encode to exactly eight UTF-8 bytes or
			// the assignment throws.
			des.Key = des.IV = Encoding.UTF8.GetBytes(key ?? DefaultKey);
			return des;
		}

		public static string DESEncrypt(string text) {
			using (DES des = Create(null)) {
				return Convert.ToBase64String(des.EncryptCbc(Encoding.UTF8.GetBytes(text), des.IV));
			}
		}

		public static string DESDecrypt(string text, string key) {
			using (DES des = Create(key)) {
				return Encoding.UTF8.GetString(des.DecryptCbc(Convert.FromBase64String(text), des.IV));
			}
		}
	}

}
