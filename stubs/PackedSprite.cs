// Stand-in for the sprite animation package (not served here): a PackedSprite plays the clips that the scene gives it.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays named clips against Time.time and falls back to the first clip once a non-looping clip
/// ends.
/// </summary>
public class SpriteBase : MonoBehaviour {}

public class SpriteClip(string name, int frames, float framerate, bool loop) {
	public string name = name;
	public float framerate = framerate;
	internal float started;

	public int GetFrameCount() => frames;
	public float GetLength() => frames / framerate;
	public int GetCurPosition() => (int)((Time.time - started) * framerate) % frames;
	internal bool Ended => !loop && Time.time >= started + GetLength();
}

public class PackedSprite : SpriteBase {
	public List<SpriteClip> animations;
	SpriteClip current;

	public SpriteClip GetCurAnim() => current;
	public SpriteClip GetAnim(string name) => animations.Find(clip => clip.name == name);

	public void PlayAnim(string name) {
		current = GetAnim(name);
		current.started = Time.time;
	}

	void Start() => PlayAnim(animations[0].name);

	void Update() {
		if (current?.Ended == true) {
			PlayAnim(animations[0].name);
		}
	}
}
