// Stand-in for iTween (not served here): MoveTo and RotateTo as coroutines, reading only the keys that Assembly-CSharp passes.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Tweens a local position, or a z angle by the shorter turn, over distance divided by speed with
/// sine in-out easing, and messages the onstart and oncomplete targets.
/// </summary>
public class iTween {
	public enum EaseType { easeInOutSine }

	public static IEnumerator MoveTo(GameObject target, Hashtable args) {
		return Tween(args, target.transform.localPosition, (Vector3)args["position"], value => target.transform.localPosition = value);
	}

	public static IEnumerator RotateTo(GameObject target, Hashtable args) {
		Vector3 from = target.transform.localEulerAngles;
		float turn = (float)args["z"] - from.z;
		return Tween(args, from, from + new Vector3(0, 0, turn - MathF.Round(turn / 360) * 360), value => target.transform.localEulerAngles = value);
	}

	static IEnumerator Tween(Hashtable args, Vector3 from, Vector3 to, Action<Vector3> set) {
		if ((float)args["delay"] > 0) {
			yield return new WaitForSeconds((float)args["delay"]);
		}
		Send(args, "onstart");
		Vector3 way = to - from;
		float time = MathF.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z) / (float)args["speed"], done = 0;
		do {
			yield return null;
			done = Math.Min(done + Time.deltaTime, time);
			set(from + way * (time > 0 ? (1 - MathF.Cos(MathF.PI * done / time)) / 2 : 1));
		} while (done < time);
		Send(args, "oncomplete");
	}

	static void Send(Hashtable args, string key) => (args[key + "target"] as GameObject)?.SendMessage((string)args[key]);
}
