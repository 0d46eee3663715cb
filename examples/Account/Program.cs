/*
 * Builds a Player from a name and a number and prints it as indented JSON with nulls left out. It
 * then parses that JSON back and prints the stored id, creation time, name and number.
 */
using System;
using ClientSDK.Gamepass;
using ClientSDK.Utils;

if (args.Length != 2 || !int.TryParse(args[1], out int score)) {
	Console.Error.WriteLine("usage: dotnet run --project examples/Account -- NAME NUMBER");
	return 1;
}
Player player = new Player();
player.PrivateData.Name = args[0];
player.PublicData.Score = score;
string json = Json.GetJsonString(player, true, true);
Console.WriteLine(json);
Player stored = Json.GetObjectFromJson<Player>(json);
Console.WriteLine($"id {stored.Id}, created {stored.CreatedAt:u}, name {stored.PrivateData.Name}, number {stored.PublicData.Score}");
return 0;

class Secret {
	public string Name;
}

class Stats {
	public int Score { get; set; }
}

class Player : BaseAccount<Secret, Stats, object> {
	/// <summary>
	/// These public properties expose the protected wrapped data, so the serializer writes and
	/// reads it.
	/// </summary>
	public EncryptedObject<Secret> Private { get { return _privateData; } set { _privateData = value; } }
	public EncryptedObject<Stats> Public { get { return _publicData; } set { _publicData = value; } }
}
