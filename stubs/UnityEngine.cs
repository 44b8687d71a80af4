// Stand-in for the Unity engine, which can't be had here: the members that the game's scripts call,
// and the engine's part that runs them, as plainly as it can be. A new GameObject starts inactive, as
// one read from a scene file: SetActive(true) wakes it. Host runs a frame and plays the inspector.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
		public static int Clamp(int value, int min, int max) { return value < min ? min : (value > max ? max : value); }
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object value) && value is int ? (int)value : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return prefs.TryGetValue(key, out object value) && value is float ? (float)value : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	/// <summary>
	/// The host sets the input state for the next frame; the mouse button's down and up last one frame.
	/// </summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;
		public static bool mouseButtonUp;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<string> buttons = new HashSet<string>();

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseButtonUp; }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0f; }
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
	}

	public static class Time {
		public static float deltaTime;
		public static float unscaledDeltaTime;
	}

	public static class Screen {
		public static int width = 1280;
	}

	public static class RenderSettings {
		public static Material skybox;
	}

	public class Material {
		public string name;
	}

	public class Sprite {
		public string name;
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		internal bool awake;

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		internal void Wake() {
			if (!awake) {
				awake = true;
				Send("Awake");
			}
			Send("OnEnable");
		}

		/// <summary>
		/// Calls the message by name, as the engine does, since scripts declare them private.
		/// </summary>
		internal void Send(string message) {
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour {}

	/// <summary>
	/// Objects have no parents here, so the local position is the position.
	/// </summary>
	public class Transform : Component {
		public Vector3 position;
		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	public class GameObject {
		internal static readonly List<GameObject> scene = new List<GameObject>();

		public string name;
		public bool activeSelf { get; private set; }
		private readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			scene.Add(this);
			AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (activeSelf) {
				component.Wake();
			}
			return component;
		}

		public T GetComponent<T>() where T : class {
			foreach (Component component in components) {
				if (component is T) return component as T;
			}
			return null;
		}

		public void SetActive(bool value) {
			if (value == activeSelf) return;
			activeSelf = value;
			foreach (Component component in components.ToArray()) {
				if (value) component.Wake(); else component.Send("OnDisable");
			}
		}

		/// <summary>
		/// Start once before the first Update of each enabled behaviour of an active object.
		/// </summary>
		internal void Run(bool update) {
			foreach (Component component in components.ToArray()) {
				Behaviour behaviour = component as Behaviour;
				if (!activeSelf || behaviour == null || !behaviour.enabled) continue;
				if (!behaviour.started) {
					behaviour.started = true;
					behaviour.Send("Start");
				}
				if (update) behaviour.Send("Update");
			}
		}

		internal void Destroy() {
			SetActive(false);
			foreach (Component component in components) {
				if (component.awake) component.Send("OnDestroy");
			}
			scene.Remove(this);
		}
	}

	/// <summary>
	/// The host's part: running frames, and the inspector setting a script's field by name.
	/// </summary>
	public static class Host {
		public static void RunFrame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.unscaledDeltaTime = deltaTime;
			foreach (GameObject gameObject in GameObject.scene.ToArray()) gameObject.Run(false);
			foreach (GameObject gameObject in GameObject.scene.ToArray()) gameObject.Run(true);
			Input.mouseButtonDown = false;
			Input.mouseButtonUp = false;
		}

		public static void SetField(object target, string field, object value) {
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour {
		public string text;
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
		public Color color;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent {
		private UnityAction calls;

		public void AddListener(UnityAction call) { calls += call; }
		public void RemoveListener(UnityAction call) { calls -= call; }
		public void Invoke() { if (calls != null) calls(); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene {
		public int buildIndex;
	}

	public static class SceneManager {
		private static int activeIndex;

		/// <summary>
		/// The scenes of the build by index: what builds each one's objects, as its scene file holds them.
		/// </summary>
		public static readonly Dictionary<int, Action> scenesInBuild = new Dictionary<int, Action>();

		public static Scene GetActiveScene() { return new Scene { buildIndex = activeIndex }; }

		/// <summary>
		/// Destroys the objects of the active scene, then builds the one at that index.
		/// </summary>
		public static void LoadScene(int sceneBuildIndex) {
			foreach (GameObject gameObject in GameObject.scene.ToArray()) gameObject.Destroy();
			activeIndex = sceneBuildIndex;
			if (scenesInBuild.TryGetValue(sceneBuildIndex, out Action build)) build();
		}
	}
}
