/*
 * Checks the ClientSDK wrappers through Json. An EncodedObject is Base64 of JSON and serializes as
 * that string, and an EncryptedObject hides its value. An account keeps its id under _id and
 * leaves out PrivateData and AuthToken, and empty or null wrappers give null.
 */
using System;
using System.Text;
using ClientSDK.Gamepass;
using ClientSDK.Utils;
using Xunit;

public class Score {
	public string Name;
	public int Points { get; set; }
}

public class Holder {
	public EncodedObject<Score> Data { get; set; }
}

public class TestAccount : BaseAccount<Score, Score, object> {
	public EncryptedObject<Score> Private { get { return _privateData; } set { _privateData = value; } }
}

public class GamepassTests {

	[Fact]
	public void EncodedObjectIsBase64JsonAndReadsBack() {
		EncodedObject<Score> encoded = new EncodedObject<Score>();
		encoded.Set(new Score { Name = "Ann", Points = 7 });
		string text = encoded.Encode();
		// The expected text puts the Points property before the Name field, so it pins the order
		// in which the serializer writes them.
		Assert.Equal("{\"Points\":7,\"Name\":\"Ann\"}", Encoding.UTF8.GetString(Convert.FromBase64String(text)));
		string json = Json.GetJsonString(new Holder { Data = encoded }, false, true);
		Assert.Equal("{\"Data\":\"" + text + "\"}", json);
		Assert.Equal("Ann", Json.GetObjectFromJson<Holder>(json).Data.Get().Name);
	}

	[Fact]
	public void EncryptedObjectHidesTheValueAndReadsBack() {
		EncryptedObject<Score> encrypted = new EncryptedObject<Score>();
		encrypted.Set(new Score { Name = "Ann", Points = 7 });
		string text = encrypted.Encrypt();
		Assert.DoesNotContain("Ann", Encoding.UTF8.GetString(Convert.FromBase64String(text)));
		// Assigning the wrapper to a Score goes through its conversion, which yields the decrypted
		// value.
		Score back = new EncryptedObject<Score>(text);
		Assert.Equal("Ann", back.Name);
	}

	[Fact]
	public void AccountIsStoredWithIdAndEncryptedData() {
		TestAccount account = new TestAccount();
		account.PrivateData.Name = "Ann";
		string json = Json.GetJsonString(account, false, true);
		Assert.Contains("\"_id\":\"" + account.Id + "\"", json);
		Assert.DoesNotContain("PrivateData", json);
		Assert.DoesNotContain("AuthToken", json);
		TestAccount back = Json.GetObjectFromJson<TestAccount>(json);
		Assert.Equal(account.Id, back.Id);
		// PrivateData is rebuilt from the encrypted data that the JSON carries.
		Assert.Equal("Ann", back.PrivateData.Name);
	}

	[Fact]
	public void EmptyAndNullWrappersGiveNull() {
		Assert.Null(new EncodedObject<Score>().Get());
		Assert.Null(new EncryptedObject<Score>().Get());
		// Casting a null wrapper gives null rather than throwing.
		Assert.Null((Score)(EncodedObject<Score>)null);
		Assert.Null((Score)(EncryptedObject<Score>)null);
	}
}
