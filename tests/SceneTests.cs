/*
 * Each test builds a fresh Scene and plays frames of 1/30 s, reading one value after each.
 * PlayerLoop and Time are static, so Time.time keeps running across tests and earlier scenes keep
 * updating.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests {
	readonly Scene scene = new Scene();

	static T[] Play<T>(int frames, Func<T> read) => Enumerable.Range(0, frames).Select(_ => { PlayerLoop.Frame(1f / 30); return read(); }).ToArray();

	[Fact]
	public void SimpleRotateTurnsAtItsSpeedEitherWay() {
		// Thirty frames make one second, so at Speed 45 the angle reaches 45 or -45, checked to
		// two decimals.
		Assert.Equal(45, Math.Abs(Play(30, () => scene.Rotate.transform.localEulerAngles.z)[^1]), 2);
	}

	[Fact]
	public void SpinnerStepsClockwiseAndNeverWithoutSteps() {
		Spinner still = new GameObject().AddComponent<Spinner>();
		still.Steps = 0;
		Assert.Equal((-180, 0), Play(18, () => (scene.Spinner.transform.localEulerAngles.z, still.transform.localEulerAngles.z))[^1]);
	}

	[Fact]
	public void RockSwingsWithinAmountAfterItsDelay() {
		float[] angles = Play(120, () => scene.Rock.transform.localEulerAngles.z);
		Assert.All(angles[..29], angle => Assert.Equal(0, angle));
		Assert.All(angles, angle => Assert.InRange(angle, -30, 30));
		Assert.True(angles.Distinct().Count() > 30);
	}

	[Fact]
	public void SlideMovesBackAndForthAroundItsStart() {
		float[] places = Play(90, () => scene.Slide.transform.localPosition.x);
		// Starting at x -5 with Distance 1, x should reach -4 and -6 within three seconds while y
		// stays 2.
		Assert.Equal((-4, -6, 2), (Math.Round(places.Max(), 3), Math.Round(places.Min(), 3), scene.Slide.transform.localPosition.y));
	}

	[Fact]
	public void WaterBreakEmitterAddsSplashesAtItsPlaceAndScale() {
		// The [1..] range skips the emitter's own Transform, which comes first, leaving the
		// transforms beneath it.
		Transform[] splashes = Play(40, () => scene.Emitter.GetComponentsInChildren<Transform>()[1..])[^1];
		Assert.InRange(splashes.Length, 2, 14);
		Assert.All(splashes, splash => Assert.Equal((new Vector3(5, 0, 0), new Vector3(2, 2, 1)), (splash.position, splash.localScale)));
	}

	[Fact]
	public void RandomPlaySpriteAnimAltPlaysItsClipAfterThreeOrFourLoops() {
		string clips = string.Concat(Play(200, () => scene.Sprite.GetCurAnim().name[0]));
		int splash = clips.IndexOf('S'), idle = clips.IndexOf('I', splash);
		// Idle lasts 8/16 = 0.5 s, or 15 frames, so three or four loops put Splash near frames 45
		// to 60; Splash also lasts 0.5 s and holds 15 or 16 frames.
		Assert.InRange(splash, 44, 63);
		Assert.InRange(idle - splash, 15, 16);
		Assert.InRange(clips.IndexOf('S', idle) - idle, 45, 63);
	}
}
