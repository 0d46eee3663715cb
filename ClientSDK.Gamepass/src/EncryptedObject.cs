/*
 * Lazy wrapper like EncodedObject, but Encrypt GZip-compresses the JSON and passes it through
 * Crypto.DESEncrypt. Get reverses this with DESDecrypt and Decompress on first use, then caches
 * the result.
 */
using JsonFx.Json;
using ClientSDK.Utils;

namespace ClientSDK.Gamepass {
	public class EncryptedObject<T> where T:class {
		private T _obj;
		private string _encryptedData;
		
		public EncryptedObject() {}

		[JsonConstructor]
		public EncryptedObject(string encryptedData) {
			_encryptedData = encryptedData;
		}

		[JsonValue]
		public string Encrypt() {
			string json = Json.GetJsonString(Get(), false, true);
			string compressed = GZip.Compress(json);
			return Crypto.DESEncrypt(compressed);
		}

		public T Get() {
			// Once an object is cached or set, the encrypted string is not read again.
			if (_obj == null && _encryptedData != null) {
				string decrypted = Crypto.DESDecrypt(_encryptedData, null);
				string json = GZip.Decompress(decrypted);
				_obj = Json.GetObjectFromJson<T>(json);
			}
			return _obj;
		}

		public void Set(T d) {
			this._obj = d;
		}

		public static implicit operator T(EncryptedObject<T> d) {
		    return d == null ? null : d.Get();
		}
	}

}
