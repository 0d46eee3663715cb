/*
 * Plays the scene at 30 frames a second for the given number of seconds, six by default, and
 * prints the state of every component each half second.
 */
using System;
using System.Globalization;
using UnityEngine;

float seconds = 6;
// An argument must parse in the invariant culture and be positive, so 2.5 works while 0 or a
// negative value gives exit code 1.
if (args.Length > 0 && !(float.TryParse(args[0], CultureInfo.InvariantCulture, out seconds) && seconds > 0)) {
	Console.Error.WriteLine("usage: dotnet run --project examples/Scene -- [SECONDS]");
	return 1;
}
Scene scene = new Scene();
// The frame count is seconds times 30, so 2.5 seconds plays 75 frames.
for (int frame = 1; frame <= seconds * 30; frame++) {
	PlayerLoop.Frame(1f / 30);
	// Every 15th frame is half a second, so frame 45 prints as 1.5s.
	if (frame % 15 == 0) {
		Console.WriteLine($"{frame / 30f:0.0}s rotate {scene.Rotate.transform.localEulerAngles.z:0} spinner {scene.Spinner.transform.localEulerAngles.z:0} rock {scene.Rock.transform.localEulerAngles.z:0.0} slide {scene.Slide.transform.localPosition} splashes {scene.Emitter.transform.childCount} sprite {scene.Sprite.GetCurAnim().name}");
	}
}
return 0;

public class Scene {
	public SimpleRotate Rotate = Add<SimpleRotate>();
	public Spinner Spinner = Add<Spinner>();
	public Rock Rock = Add<Rock>();
	public Slide Slide = Add<Slide>();
	public WaterBreakEmitter Emitter = Add<WaterBreakEmitter>();
	public PackedSprite Sprite = Add<PackedSprite>();

	static T Add<T>() where T : Component, new() => new GameObject().AddComponent<T>();

	public Scene() {
		Rotate.Rotation = new Vector3(0, 0, 1);
		Rotate.Speed = 45;
		Rotate.RandomDirection = true;
		Rock.Amount = 30;
		Rock.Speed = 40;
		Rock.StartDelay = 1;
		Slide.transform.localPosition = new Vector3(-5, 2, 0);
		Slide.Distance = 1;
		Slide.Speed = 2;
		Emitter.transform.position = new Vector3(5, 0, 0);
		Emitter.transform.localScale = new Vector3(2, 2, 1);
		Emitter.WaterBreakPrefab = new GameObject();
		// Idle has 8 frames at 16 a second and loops every half second; Splash has 6 frames at 12
		// a second, also half a second long, and does not loop.
		Sprite.animations = [new("Idle", 8, 16, true), new("Splash", 6, 12, false)];
		RandomPlaySpriteAnimAlt player = Sprite.gameObject.AddComponent<RandomPlaySpriteAnimAlt>();
		player.Sprite = Sprite;
		player.AnimName = "Splash";
	}
}
