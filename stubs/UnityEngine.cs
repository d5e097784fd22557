// Stand-in for the Unity engine: the members that the game's scripts call, run as Unity runs them, and Host, the engine's own part (frames, prefabs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal bool destroyed;
		public string name;

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		public static Object Instantiate(Object original)
		{
			return Instantiate(original, Vector3.zero, Quaternion.identity);
		}

		// A prefab's builder makes a fresh copy; its components wake once all of its fields are set.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			List<GameObject> made = GameObject.building = new List<GameObject>();
			GameObject copy;
			try
			{
				// Unlike Unity, which clones any Object, only a prefab from Host.AddPrefab can be
				// copied here, and the rotation is ignored.
				copy = ((GameObject)original).builder();
			}
			finally
			{
				GameObject.building = null;
			}
			copy.transform.localPosition = position;
			foreach (GameObject go in made)
			{
				scene.Add(go);
				go.components.ForEach(c => c.Awaken());
			}
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Unity delays destruction to the end of the frame; here the object and its children
			// leave the scene at once.
			obj.destroyed = true;
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject go = (GameObject)obj;
			scene.Remove(go);
			go.components.ForEach(c => c.destroyed = true);
			scene.Where(child => child.transform.parent == go.transform).ToList().ForEach(Destroy);
		}

		/// <summary>
		/// Empty: there are no scene loads here, whereas Unity keeps the object across loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			// Returns components in scene order, where Unity promises no order.
			return scene.SelectMany(go => go.components).OfType<T>().ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> building;
		internal Func<GameObject> builder;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			(building ?? scene).Add(this);
		}

		internal GameObject(string name, Func<GameObject> builder)
		{
			this.name = name;
			this.builder = builder;
			transform = new Transform { gameObject = this };
		}

		public Transform transform { get; }

		public GameObject gameObject
		{
			get { return this; }
		}

		public T AddComponent<T>() where T : Component
		{
			T component = Activator.CreateInstance<T>();
			component.gameObject = this;
			components.Add(component);
			if (scene.Contains(this))
			{
				component.Awaken();
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual void Awaken()
		{
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();

		internal override void Awaken()
		{
			Send("Awake");
			if (!destroyed && enabled)
			{
				Send("OnEnable");
			}
			unstarted.Add(this);
		}

		internal void Send(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && !destroyed)
			{
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		// Runs the coroutine through; an exception is logged, not thrown, as in Unity.
		public void StartCoroutine(IEnumerator routine)
		{
			try
			{
				while (routine.MoveNext())
				{
				}
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Vector3 TransformPoint(Vector3 point)
		{
			// Applies scale and offset only, while Unity's TransformPoint also applies rotation.
			Vector3 local = new Vector3(point.x * localScale.x, point.y * localScale.y, point.z * localScale.z) + localPosition;
			return parent != null ? parent.TransformPoint(local) : local;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 right => new Vector3(1, 0, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color blue => new Color(0, 0, 1);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere(Vector3 center, float radius)
		{
			// Logs the sphere instead of drawing it in the editor view.
			Debug.Log("Gizmo sphere at " + center + ", radius " + radius);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		/// <summary>
		/// Settable here, as the example does, while in Unity it is read-only.
		/// </summary>
		public static string loadedLevelName { get; set; } = "";
		public static RuntimePlatform platform { get; set; }

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed defaults that are settable here; Unity's screen sizes are read-only and come from
		/// the display.
		/// </summary>
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs are kept in memory only, so they are lost at exit, unlike Unity, which saves them
		/// to disk.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return prefs.TryGetValue(key, out object value) ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return prefs.TryGetValue(key, out object value) ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static void DeleteKey(string key)
		{
			prefs.Remove(key);
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static Object Load(string path)
		{
			return prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			// The type is ignored here, while Unity returns only an object of that type.
			return Load(path);
		}
	}

	public class WWWForm
	{
		internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();

		public void AddField(string fieldName, string value)
		{
			fields[fieldName] = value;
		}
	}

	// A real form-encoded HTTP POST, done before the coroutine goes on; on failure the text is empty.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();

		public WWW(string url, WWWForm form)
		{
			try
			{
				text = client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result.Content.ReadAsStringAsync().Result;
			}
			catch (Exception e)
			{
				Debug.Log("WWW " + url + ": " + e.GetBaseException().Message);
				text = "";
			}
		}

		public string text { get; }
	}

	public class AudioSource : Behaviour
	{
		public void Play()
		{
			Debug.Log("AudioSource " + gameObject.name + " plays");
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	// Not Unity API: what the engine itself does for the game, driven by the example and the tests.
	public static class Host
	{
		public static void AddPrefab(string path, Func<GameObject> builder)
		{
			Resources.prefabs[path] = new GameObject(path, builder);
		}

		// Start for what has joined the scene since the last frame, then Update for all.
		public static void RunFrame()
		{
			MonoBehaviour[] starting = MonoBehaviour.unstarted.ToArray();
			MonoBehaviour.unstarted.Clear();
			foreach (MonoBehaviour behaviour in starting)
			{
				behaviour.Send("Start");
			}
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
			{
				behaviour.Send("Update");
			}
		}
	}
}
