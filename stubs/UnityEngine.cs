// A plain stand-in for the Unity engine, which can't run here: only the UnityEngine members that
// src/, example/ and tests/ call, and a small Engine that does the engine's part (scene loads,
// frames, GUI taps and trigger overlaps).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// In this stub any non-null object is true; Unity's operator also gives false for an
		/// object that has been destroyed.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null; }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	/// <summary>Stands in for a sphere trigger of this radius.</summary>
	public class Collider : Component
	{
		public float radius = 1f;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Plays nothing in this stub, whereas Unity's Play starts the source's clip.
		/// </summary>
		public void Play() { }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>Empty public GUIStyle and AudioSource fields are filled as Unity's scene loading would.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			foreach (FieldInfo field in typeof(T).GetFields())
			{
				if (field.GetValue(component) != null) continue;
				if (field.FieldType == typeof(GUIStyle)) field.SetValue(component, new GUIStyle { name = field.Name });
				if (field.FieldType == typeof(AudioSource)) field.SetValue(component, new AudioSource { gameObject = this });
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>Calls the method of that name, private ones included, on each behaviour of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			// When no behaviour has the method, nothing happens here; Unity's SendMessage by
			// default logs an error when there is no receiver.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) Engine.Call(behaviour, methodName, value);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			if (distance <= maxDistanceDelta) return target;
			float part = maxDistanceDelta / distance;
			return new Vector3(current.x + (target.x - current.x) * part, current.y + (target.y - current.y) * part, current.z + (target.z - current.z) * part);
		}

		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion { }

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		/// <summary>
		/// Engine.keys is cleared at the end of every frame, so a key typed with the key command
		/// reads as held for one frame only, unlike Unity, where GetKey stays true while the key is
		/// down.
		/// </summary>
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 in this stub; Unity reports the real screen or window size.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)Math.Round(f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	/// <summary>Kept in memory for the run; a missing key reads 0.</summary>
	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, int> saved = new SortedDictionary<string, int>();

		public static int GetInt(string key) { return saved.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static void DeleteAll() { saved.Clear(); }
	}

	public static class Application
	{
		/// <summary>The scene switches at the end of the current frame.</summary>
		public static void LoadLevel(string name) { Engine.next = name; }

		/// <summary>
		/// Only prints the URL here; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public static class GUI
	{
		/// <summary>True for the first button drawn under this frame's tap, which it then uses up.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.Draw("Button", position, text, style);
			if (Engine.tap is (float x, float y) && x >= position.x && x <= position.x + position.width && y >= position.y && y <= position.y + position.height)
			{
				Engine.tap = null;
				return true;
			}
			return false;
		}

		public static void Box(Rect position, string text, GUIStyle style) { Engine.Draw("Box", position, text, style); }
		public static void Label(Rect position, string text) { Engine.Draw("Label", position, text, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Engine.Draw("Label", position, text, style); }
	}

	/// <summary>The engine's part: scenes by name, frames, taps, held keys and trigger overlaps.</summary>
	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>The controls drawn in the last OnGUI pass.</summary>
		public static readonly List<(string kind, Rect rect, string text, string style)> controls = new List<(string, Rect, string, string)>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static (float x, float y)? tap;
		public static string scene, next;
		public static bool quit;
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Load(string name)
		{
			objects.Clear();
			controls.Clear();
			touching.Clear();
			scene = name;
			next = null;
			scenes[name]();
		}

		/// <summary>Start for new behaviours, trigger overlaps, Update, one OnGUI pass, then a pending scene load.</summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started) continue;
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			if (Time.timeScale > 0) Triggers();
			foreach (MonoBehaviour behaviour in Behaviours()) Call(behaviour, "Update");
			controls.Clear();
			foreach (MonoBehaviour behaviour in Behaviours()) Call(behaviour, "OnGUI");
			tap = null;
			keys.Clear();
			if (next != null) Load(next);
		}

		internal static void Draw(string kind, Rect rect, string text, GUIStyle style)
		{
			controls.Add((kind, rect, text, style == null ? "" : style.name));
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject gameObject in objects.ToList())
				foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
					if (gameObject.activeSelf) yield return behaviour;
		}

		internal static void Call(MonoBehaviour behaviour, string methodName, object value = null)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
		}

		static void Triggers()
		{
			List<Collider> colliders = objects.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Any two active colliders that overlap get trigger messages in this stub;
					// Unity sends them only when one collider is a trigger and one of the pair has
					// a Rigidbody.
					bool overlap = a.gameObject.activeSelf && b.gameObject.activeSelf
						&& Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius;
					string message = overlap ? (touching.Add((a, b)) ? "OnTriggerEnter" : "OnTriggerStay")
						: (touching.Remove((a, b)) ? "OnTriggerExit" : null);
					if (message == null) continue;
					a.gameObject.SendMessage(message, b);
					b.gameObject.SendMessage(message, a);
				}
		}
	}
}
