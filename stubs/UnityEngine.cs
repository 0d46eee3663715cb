// Stand-in for the Unity engine (not served here): what Assembly-CSharp calls, and PlayerLoop.Frame to play a frame.
// Turns are Euler angles that add per axis; a child's place and turn add to its parent's.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Imitates Unity: each PlayerLoop.Frame advances Time, starts newly added behaviours, updates
	/// the live ones, then resumes coroutines that are due.
	/// </summary>
	public struct Vector3(float x, float y, float z) {
		public float x = x, y = y, z = z;

		public static Vector3 zero => default;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion(Vector3 eulerAngles) {
		internal Vector3 eulerAngles = eulerAngles;
	}

	public static class Time {
		public static float deltaTime, time;
	}

	public static class Random {
		static readonly System.Random random = new();

		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (max - min) * value;
		public static float value => (float)random.NextDouble();
	}

	public class WaitForSeconds(float seconds) {
		internal float seconds = seconds;
	}

	public class Object {
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original, copy = new GameObject();
			foreach (Component component in source.components.Skip(1)) {
				copy.Add((Component)component.MemberwiseClone());
			}
			copy.transform.localScale = source.transform.localScale;
			(copy.transform.position, copy.transform.rotation) = (position, rotation);
			return copy;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new();

		public GameObject() => Add(new Transform());

		public Transform transform => (Transform)components[0];

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component component) {
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour) {
				PlayerLoop.fresh.Add(behaviour);
			}
			return component;
		}

		/// <summary>
		/// A method that no component has is skipped silently here, whereas Unity logs an error by
		/// default.
		/// </summary>
		public void SendMessage(string methodName) => components.ForEach(component => PlayerLoop.Call(component, methodName));
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T[] GetComponentsInChildren<T>() => gameObject.components.OfType<T>().Concat(transform.children.SelectMany(child => child.GetComponentsInChildren<T>())).ToArray();
	}

	public class Transform : Component {
		internal List<Transform> children = new();
		Transform _parent;
		/// <summary>
		/// Angles stay raw sums such as -180, whereas Unity reads localEulerAngles back within 0 to
		/// 360; unlike Unity, parent rotation and scale never shift a child's position here.
		/// </summary>
		public Vector3 localPosition, localEulerAngles, localScale = new Vector3(1, 1, 1);

		public int childCount => children.Count;
		public Vector3 position { get => (_parent?.position ?? default) + localPosition; set => localPosition = value - (_parent?.position ?? default); }
		public Quaternion rotation { get => new((_parent?.rotation.eulerAngles ?? default) + localEulerAngles); set => localEulerAngles = value.eulerAngles - (_parent?.rotation.eulerAngles ?? default); }

		public Transform parent {
			get => _parent;
			set {
				(Vector3 place, Quaternion turn) = (position, rotation);
				_parent?.children.Remove(this);
				_parent = value;
				_parent?.children.Add(this);
				(position, rotation) = (place, turn);
			}
		}

		public void Rotate(Vector3 eulers) => localEulerAngles += eulers;
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) => PlayerLoop.Run(routine);
	}

	public static class PlayerLoop {
		internal static List<MonoBehaviour> fresh = new(), live = new();
		static List<(IEnumerator routine, float due, int frame)> waiting = new();
		static int frames;

		public static void Frame(float seconds) {
			frames++;
			Time.deltaTime = seconds;
			Time.time += seconds;
			List<MonoBehaviour> started = fresh.ToList();
			fresh.Clear();
			live.AddRange(started);
			started.ForEach(behaviour => Run(Call(behaviour, "Start") as IEnumerator));
			live.ToList().ForEach(behaviour => Call(behaviour, "Update"));
			foreach (var wait in waiting.Where(wait => wait.frame < frames && wait.due <= Time.time).ToList()) {
				waiting.Remove(wait);
				Run(wait.routine);
			}
		}

		internal static void Run(IEnumerator routine) {
			if (routine?.MoveNext() == true) {
				// Any yielded value other than WaitForSeconds, a nested routine included, resumes
				// on the next frame here, whereas Unity waits for a yielded routine to finish.
				waiting.Add((routine, (routine.Current as WaitForSeconds)?.seconds + Time.time ?? 0, frames));
			}
		}

		internal static object Call(object target, string methodName) => target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
	}
}
