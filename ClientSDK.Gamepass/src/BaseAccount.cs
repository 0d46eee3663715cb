/*
 * Generic base for account records: id, display name, version counters, auth token, provider
 * entries, device ids and creation time, plus private and public payloads held in EncryptedObject
 * wrappers. The constructor gives each new account a random GUID id, an empty name, the current
 * UTC time and fresh payloads.
 */
using System;
using System.Collections.Generic;
using JsonFx.Json;

namespace ClientSDK.Gamepass {

	public abstract class BaseAccount<TPrivate, TPublic, TFriendData> where TPrivate : class, new () where TPublic : class, new () where TFriendData : class {

		protected EncryptedObject<TPrivate> _privateData;
		protected EncryptedObject<TPublic> _publicData;


		public BaseAccount() {
			_privateData = new EncryptedObject<TPrivate>();
			_publicData = new EncryptedObject<TPublic>();

			// Setting through the properties caches the new instances in the wrappers. No
			// encrypted string was given, so Get returns them directly.
			this.PrivateData = new TPrivate();
			this.PublicData = new TPublic();

			Providers = new List<ProviderEntry<TFriendData>>();
			Id = Guid.NewGuid().ToString();
			DisplayName = string.Empty;
			CreatedAt = DateTime.UtcNow;
		}

		[JsonName("_id")]
		public string Id { get; protected set; }

		public string DisplayName { get; protected set; }

		public int Version { get; set; }

		public int DataVersion { get; set; }

		public string AuthToken { get; set; }

		public List<ProviderEntry<TFriendData>> Providers { get; protected set; }

		public DateTime CreatedAt { get; protected set; }

		/// <summary>
		/// Not set by the constructor, so it stays null until assigned.
		/// </summary>
		public List<string> DeviceIds { get; set; }

		/// <summary>
		/// Both payload properties are skipped by JSON and only delegate to the wrappers' Get and
		/// Set.
		/// </summary>
		[JsonIgnore]
		public TPrivate PrivateData {
			get { return _privateData.Get (); }
			set { _privateData.Set (value); }
		}

		[JsonIgnore]
		public TPublic PublicData {
			get { return _publicData.Get (); }
			set { _publicData.Set (value); }
		}
	}

}
