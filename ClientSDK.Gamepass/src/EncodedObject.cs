/*
 * Wraps a T so JSON carries it as a Base64 string of its UTF-8 JSON text. The string is decoded
 * only on the first Get and then cached, and Encode serializes whatever Get returns.
 */
using JsonFx.Json;
using System;
using System.Text;
using ClientSDK.Utils;

namespace ClientSDK.Gamepass {

	public class EncodedObject<T> where T:class {
		private T _obj;
		private string _encodedData;
		
		public EncodedObject() {}

		[JsonConstructor]
		public EncodedObject(string encodedData) {
			_encodedData = encodedData;
		}

		[JsonValue]
		public string Encode() {
			string json = Json.GetJsonString(Get(), false, true);
			byte[] jsonBytes = Encoding.UTF8.GetBytes(json);
			return Convert.ToBase64String(jsonBytes);
		}

		public T Get() {
			// A non-null cached object wins, so after Set with a non-null value the stored string
			// is no longer decoded.
			if (_obj == null && _encodedData != null) {
				byte[] jsonBytes = Convert.FromBase64String(_encodedData);
				string json = Encoding.UTF8.GetString(jsonBytes);
				_obj = Json.GetObjectFromJson<T>(json);
			}
			return _obj;
		}

		public void Set(T d) {
			this._obj = d;
		}

		/// <summary>
		/// A null wrapper converts to null instead of throwing.
		/// </summary>
		public static implicit operator T(EncodedObject<T> d) {
		    return d == null ? null : d.Get();
		}
	}
}
