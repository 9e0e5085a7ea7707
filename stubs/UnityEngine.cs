// Stand-in for the Unity engine: only the members that the game's scripts, the tests and the start call.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class GameObject {
		public Transform transform = new Transform();
		public bool activeSelf = true;
		List<Component> components = new List<Component>();

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		// Calls the method of that name, public or not, on every component; an inactive object gets nothing.
		public void SendMessage(string methodName, object value) {
			if (!activeSelf) return;
			foreach (Component c in components) {
				// A message nobody receives passes silently, unlike Unity, which by default logs
				// an error.
				var m = c.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
				if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public class Transform {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public record struct Vector3(float x, float y, float z) {
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
		}
	}

	/// <summary>
	/// No alpha here, unlike Unity's Color, where red, green and blue have alpha 1.
	/// </summary>
	public record struct Color(float r, float g, float b) {
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public static class Time {
		public static float deltaTime;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public interface ISocialPlatform {
	}

	public static class Social {
		public static ISocialPlatform Active;
	}

	/// <summary>
	/// Held in memory only, unlike Unity, which stores PlayerPrefs on the device.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}
}
