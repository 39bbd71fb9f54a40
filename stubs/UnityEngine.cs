// Stand-in for the Unity engine (namespace UnityEngine, the Unity 5 API that the game's scripts call):
// objects and components, messages, coroutines, Invoke, scenes, PlayerPrefs, input, Random and the
// maths types. Nothing is drawn. Engine, at the end, is the player loop that a host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		[NonSerialized] internal bool destroyed;

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }

		// As in Unity, a destroyed object counts as null.
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Unlike Unity, which also accepts a component here (Destroy removes just that component,
		/// the other two act on its GameObject), this stub casts to GameObject, so passing a
		/// component throws InvalidCastException. The same holds for DontDestroyOnLoad and
		/// Instantiate.
		/// </summary>
		public static void Destroy(Object obj) { Engine.Destroy((GameObject)obj); }
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
		public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.live.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return Engine.Tree(this).SelectMany(g => g.components.OfType<T>()).ToArray(); }

		public void SetActive(bool value)
		{
			if (active == value) return;
			if (!value && activeInHierarchy) Engine.Disable(this);
			active = value;
			if (value && activeInHierarchy) Engine.Enable(this);
		}

		// Only active objects are found.
		public static GameObject Find(string name) { return Engine.live.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.live.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
	}

	public class Component : Object
	{
		[NonSerialized] public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour script && script.awoken && gameObject.activeInHierarchy) Engine.Send(script, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Time.time + time)); }
	}

	public class Transform : Component
	{
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		// Setting the parent keeps the local position (the host places children in local units).
		public Transform parent
		{
			get { return parentTransform; }
			// Unity's setter keeps the world position and recomputes the local one. Here the local
			// position stays, so the world position jumps to follow the new parent.
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value.Normalized() : Quaternion.Inverse(parentTransform.rotation) * value.Normalized(); }
		}

		public Transform FindChild(string name) { return children.FirstOrDefault(child => child.gameObject.name == name); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		// A critically damped spring that reaches the target in about smoothTime.
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
		{
			return new Vector3(Damp(current.x, target.x, ref currentVelocity.x, smoothTime), Damp(current.y, target.y, ref currentVelocity.y, smoothTime), Damp(current.z, target.z, ref currentVelocity.z, smoothTime));
		}

		static float Damp(float current, float target, ref float velocity, float smoothTime)
		{
			// Unity raises smoothTime to at least 0.0001 and stops the value from overshooting the
			// target. This stub does neither, so a smoothTime of zero makes omega infinite.
			float omega = 2f / smoothTime, x = omega * Time.deltaTime, decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target, spring = (velocity + omega * change) * Time.deltaTime;
			velocity = (velocity - omega * spring) * decay;
			return target + (change + spring) * decay;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(turned.x, turned.y, turned.z);
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		// Degrees about z, then x, then y, as Unity turns them.
		public static Quaternion Euler(float x, float y, float z) { return Turn(0, 1, 0, y) * Turn(1, 0, 0, x) * Turn(0, 0, 1, z); }

		static Quaternion Turn(float x, float y, float z, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float sin = (float)Math.Sin(half);
			return new Quaternion(x * sin, y * sin, z * sin, (float)Math.Cos(half));
		}

		internal Quaternion Normalized()
		{
			float length = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
			return new Quaternion(x / length, y / length, z / length, w / length);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	// A blank placeholder: a name and no picture.
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class Canvas : Behaviour { }

	public class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		string state;

		public void Play(string stateName) { state = stateName; }
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Unity clears isPlaying when the clip ends, and a muted source still plays silently. Here
		/// isPlaying stays true once set, and mute changes nothing.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	// Orthographic, 10 units high, in portrait.
	public class Camera : Behaviour
	{
		const float height = 10f, width = height * 9f / 16f;

		public Vector3 WorldToViewportPoint(Vector3 point)
		{
			Vector3 at = transform.position;
			return new Vector3((point.x - at.x) / width + 0.5f, (point.y - at.y) / height + 0.5f, point.z - at.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 point)
		{
			Vector3 at = transform.position;
			return new Vector3(at.x + (point.x - 0.5f) * width, at.y + (point.y - 0.5f) * height, at.z + point.z);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application
	{
		public static int targetFrameRate = -1;
		// The host plays the Android build.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.nextLevel = name; }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		// Ints and strings under the same key are apart, as in Unity: "i" or "s" comes before the key.
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static int GetInt(string key, int defaultValue) { string value; return values.TryGetValue("i" + key, out value) ? int.Parse(value) : defaultValue; }
		public static void SetInt(string key, int value) { values["i" + key] = value.ToString(); }
		public static string GetString(string key, string defaultValue) { string value; return values.TryGetValue("s" + key, out value) ? value : defaultValue; }
		public static void SetString(string key, string value) { values["s" + key] = value; }
		public static void DeleteAll() { values.Clear(); }

		// The host names the file that the prefs are read from here and saved to by Save.
		public static void Load(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
					values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The int form excludes max, the float form includes it.
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (max - min) * random.Next(0x1000001) / 0x1000000; }
	}

	public enum KeyCode { A, Escape }
	public enum TouchPhase { Began }
	public struct Touch { public TouchPhase phase; }

	// A touch or key that the host gives is seen during one frame.
	public static class Input
	{
		public static int touchCount { get { return Engine.touched ? 1 : 0; } }
		/// <summary>
		/// The index is ignored and the phase is always Began. Unity gives each finger's own phase.
		/// </summary>
		public static Touch GetTouch(int index) { return new Touch { phase = TouchPhase.Began }; }
		public static bool GetKeyDown(KeyCode key) { return Engine.pressed == key; }
	}
}
