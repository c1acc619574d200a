// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): only the members the game calls, so
// its scripts build and run without the engine. There are no scenes or art: Resources.Load builds
// blank prefabs, and StandIn.Frame does the player loop's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object {
		public string name;

		/// <summary>
		/// Does nothing here; Unity keeps the object alive through scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		// Each Load builds a fresh prefab, so the loaded object serves as its own copy.
		public static T Instantiate<T>(T original) where T : Object => original ?? throw new ArgumentException("The Object you want to instantiate is null.");

		/// <summary>
		/// Takes effect at once here, while Unity destroys the object only after the current Update
		/// loop.
		/// </summary>
		public static void Destroy(Object target) {
			if (target is GameObject go) { go.SetActive(false); GameObject.scene.Remove(go); }
			else if (target is Component c) c.gameObject.components.Remove(c);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { }

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new();
		internal readonly List<Component> components = new();
		const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = (Transform)Attach(new Transform());
			scene.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		internal Component AddComponent(Type type) => Attach((Component)Activator.CreateInstance(type));

		internal Component Attach(Component component) {
			component.gameObject = this;
			components.Add(component);
			// Only Awake runs on attach; Unity also calls OnEnable, and Start before the first
			// Update, which this stub never calls.
			Invoke(component, "Awake", null);
			return component;
		}

		// A missing component is added blank, as placeholder content.
		public T GetComponent<T>() => (T)(components.OfType<T>().FirstOrDefault() ?? (object)AddComponent(typeof(T)));

		/// <summary>
		/// A message with no receiver is dropped silently, whereas Unity's default options log an
		/// error.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			if (!activeSelf) return;
			foreach (var component in components.ToList()) Invoke(component, methodName, value);
		}

		static void Invoke(Component component, string methodName, object value) {
			MethodInfo method = null;
			for (Type type = component.GetType(); method == null && type != null; type = type.BaseType)
				method = type.GetMethod(methodName, Methods | BindingFlags.DeclaredOnly);
			object[] args = method?.GetParameters().Length > 0 ? new[] { value } : null;
			method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		public static GameObject Find(string name) => scene.LastOrDefault(go => go.activeSelf && go.name == name);
	}

	public record struct Vector3(float x, float y, float z) {
		public static Vector3 one => new(1, 1, 1);
		public static Vector3 zero => new(0, 0, 0);
		public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
	}

	public record struct Color(float r, float g, float b, float a) {
		public static Color red => new(1, 0, 0, 1);
	}

	public static class Mathf {
		public static float Sin(float f) => (float)Math.Sin(f);
	}

	public static class Random {
		static readonly System.Random random = new();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		/// <summary>
		/// Fixed to LinuxPlayer, while Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
	}

	public static class AndroidJNIHelper { public static bool debug; }

	// The Java ad shell is not here: each call is logged, and a call that answers gives the default.
	public class AndroidJavaObject : IDisposable {
		readonly string className;
		public AndroidJavaObject(string className, params object[] args) => this.className = className;
		public void CallStatic(string methodName, params object[] args) => Debug.Log("java " + className + "." + methodName);
		public T CallStatic<T>(string methodName, params object[] args) { CallStatic(methodName, args); return default; }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}

	public class Material {
		readonly Dictionary<string, float> floats = new();
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.GetValueOrDefault(name);
	}

	public class Renderer : Behaviour {
		Material own;
		public Material material => own ??= new Material();
	}

	public class SpriteRenderer : Renderer { public Color color; }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		/// <summary>
		/// Only logs the clip name, which for these assets is the load path; Unity plays the sound.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Debug.Log("sound " + clip.name + " at volume " + volume);
	}

	public static class Resources {
		// A prefab is a blank object carrying the MonoBehaviour named by the path's last segment, its
		// public object fields filled with blank objects named after the field; other assets are blank.
		public static T Load<T>(string path) where T : Object {
			if (typeof(T) != typeof(GameObject)) {
				var asset = (T)Activator.CreateInstance(typeof(T));
				asset.name = path;
				return asset;
			}
			string name = path.Substring(path.LastIndexOf('/') + 1);
			Type type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => a.GetTypes())
				.FirstOrDefault(t => t.IsSubclassOf(typeof(MonoBehaviour)) && t.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
			if (type == null) return null;
			var component = (Component)Activator.CreateInstance(type);
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				Type element = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
				if (element != typeof(GameObject) && !element.IsSubclassOf(typeof(Component))) continue;
				if (!field.FieldType.IsArray) { field.SetValue(component, Blank(element, field.Name)); continue; }
				var array = Array.CreateInstance(element, 5);
				for (int i = 0; i < array.Length; ++i) array.SetValue(Blank(element, field.Name), i);
				field.SetValue(component, array);
			}
			var prefab = new GameObject(type.Name);
			prefab.Attach(component);
			return prefab as T;
		}

		static object Blank(Type type, string name) {
			var go = new GameObject(name);
			return type == typeof(GameObject) ? go : go.AddComponent(type);
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		internal static KeyCode pressed;
		public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == pressed;
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory only, unlike Unity's PlayerPrefs, which persist between runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new();
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? (int)v : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) ? (string)v : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
	}

	// Stand-in only: one pass of the player loop, with the key pressed in this frame.
	public static class StandIn {
		public static void Frame(float deltaTime, KeyCode key = KeyCode.None) {
			Time.deltaTime = deltaTime;
			Input.pressed = key;
			foreach (var go in GameObject.scene.ToList()) go.SendMessage("Update");
			DG.Tweening.Tween.Step(deltaTime);
			Input.pressed = KeyCode.None;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour {
		public string text = "";
		public Color color;
		public bool resizeTextForBestFit;
	}
}
