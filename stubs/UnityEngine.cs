// Stand-in for the Unity engine (UnityEngine), which can't be had here, with the Android device bridge:
// written for this project, holding only the members that the game's scripts and the example's host call.
// StubHost holds the few members that only the host uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// Each component is copied shallowly with MemberwiseClone, so a clone shares arrays
			// and other referenced objects with its original; Unity's Instantiate copies
			// serialized fields, arrays included, and also copies child objects.
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.tag = original.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component component in original.components)
			{
				if (!(component is Transform))
				{
					Component copy = (Component)component.MemberwiseClone();
					copy.gameObject = clone;
					clone.components.Add(copy);
				}
			}
			StubHost.Send(clone, "Awake");
			return clone;
		}

		public static void Destroy(Object obj)
		{
			// Only a GameObject is removed, and at once; Unity also destroys components and defers
			// destruction until the end of the current frame.
			StubHost.Scene.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		/// <summary>
		/// Any string is accepted; Unity throws when a tag not defined in the project is set.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			StubHost.Scene.Add(this);
		}

		/// <summary>
		/// No Awake is sent here; Unity runs Awake as soon as a component is added to an active
		/// object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			T[] found = GetComponents<T>();
			return found.Length > 0 ? found[0] : default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T match)
				{
					found.Add(match);
				}
			}
			return found.ToArray();
		}

		/// <summary>
		/// Only the flag changes; Unity also runs Awake when an object is first activated, and
		/// OnEnable on each activation.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public void SendMessage(string methodName)
		{
			if (!StubHost.Send(this, methodName))
			{
				// Throws when nothing receives the message, whereas Unity, with the default
				// options, logs an error and goes on.
				throw new MissingMethodException("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject gameObject in StubHost.Scene)
			{
				if (gameObject.activeSelf && gameObject.name == name)
				{
					return gameObject;
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An undefined tag gives an empty result here; Unity throws.
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject gameObject in StubHost.Scene)
			{
				if (gameObject.activeSelf && gameObject.tag == tag)
				{
					found.Add(gameObject);
				}
			}
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			StubHost.invocations.Add(new Invocation { behaviour = this, methodName = methodName, due = StubHost.time + time, repeatRate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			StubHost.invocations.RemoveAll(invocation => invocation.behaviour == this && invocation.methodName == methodName);
		}
	}

	class Invocation
	{
		public MonoBehaviour behaviour;
		public string methodName;
		public double due;
		public float repeatRate;
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			float distance = MathF.Sqrt(toTarget.x * toTarget.x + toTarget.y * toTarget.y + toTarget.z * toTarget.z);
			return distance <= maxDistanceDelta ? target : current + toTarget * (maxDistanceDelta / distance);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}
	}

	public static class Mathf
	{
		public static float Floor(float f) { return MathF.Floor(f); }
		public static int CeilToInt(float f) { return (int)MathF.Ceiling(f); }
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static float Range(float minInclusive, float maxInclusive)
		{
			// NextDouble is below 1, so maxInclusive is never returned, unlike Unity's float
			// Range.
			return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return StubHost.deltaTime; } }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return StubHost.keyDown == key;
		}
	}

	public static class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 8f;

		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float worldHeight = orthographicSize * 2;
			float worldWidth = worldHeight * Screen.width / Screen.height;
			return new Vector3(transform.position.x + (position.x / Screen.width - 0.5f) * worldWidth, transform.position.y + (position.y / Screen.height - 0.5f) * worldHeight, position.z);
		}
	}

	public enum SystemLanguage { English, Korean, Japanese, Thai }

	public static class Application
	{
		public static SystemLanguage systemLanguage
		{
			get
			{
				string locale = Environment.GetEnvironmentVariable("LANG") ?? "";
				if (locale.StartsWith("ko")) return SystemLanguage.Korean;
				if (locale.StartsWith("ja")) return SystemLanguage.Japanese;
				if (locale.StartsWith("th")) return SystemLanguage.Thai;
				return SystemLanguage.English;
			}
		}

		// The user's own folder, outside the checkout; SLIME_EVOLUTION_DATA points it elsewhere.
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("SLIME_EVOLUTION_DATA") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SlimeEvolution");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}

		public static void Quit()
		{
			// Unity closes the application; here only HasQuit is set, and the host stops reading
			// commands.
			Console.WriteLine("quit");
			StubHost.HasQuit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("log: " + message);
		}
	}

	public static class PlayerPrefs
	{
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Read()
		{
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if (File.Exists(FilePath))
			{
				foreach (string line in File.ReadAllLines(FilePath))
				{
					string[] pair = line.Split('\t', 2);
					prefs[pair[0]] = pair[1];
				}
			}
			return prefs;
		}

		public static bool HasKey(string key) { return Read().ContainsKey(key); }
		public static string GetString(string key) { return Read().TryGetValue(key, out string value) ? value : ""; }
		public static int GetInt(string key) { return int.TryParse(GetString(key), out int value) ? value : 0; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in prefs)
			{
				lines.Add(pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines(FilePath, lines);
		}
	}

	// Writes and reads an object's public fields, as Unity's does.
	public static class JsonUtility
	{
		public static string ToJson(object obj)
		{
			Dictionary<string, object> fields = new Dictionary<string, object>();
			foreach (FieldInfo field in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				fields[field.Name] = field.GetValue(obj);
			}
			return JsonSerializer.Serialize(fields);
		}

		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			foreach (JsonProperty property in JsonDocument.Parse(json).RootElement.EnumerateObject())
			{
				FieldInfo field = objectToOverwrite.GetType().GetField(property.Name);
				if (field != null)
				{
					field.SetValue(objectToOverwrite, property.Value.Deserialize(field.FieldType));
				}
			}
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioClip : Object
	{
	}

	// The speaker: prints each clip it plays while the volume is above 0.
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			if (AudioListener.volume > 0)
			{
				Console.WriteLine("play " + clip.name);
			}
		}
	}

	public class ParticleSystem : Component
	{
		public float duration = 1f;
		double stopTime = -1;

		public bool isPlaying { get { return StubHost.time < stopTime; } }

		public void Play() { stopTime = StubHost.time + duration; }
		public void Stop() { stopTime = -1; }
		// Nothing is drawn, so there are no particles to clear.
		public void Clear() { }
	}

	public class Animator : Behaviour
	{
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
	}

	public class Font : Object
	{
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	// The Android device: it has no other app installed; only StubHost.InstallApp, from a test, installs one.
	public class AndroidJavaObject
	{
		string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public T GetStatic<T>(string fieldName)
		{
			return Call<T>(fieldName);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			if (methodName == "currentActivity")
			{
				return (T)(object)new AndroidJavaObject("android.app.Activity");
			}
			if (methodName == "getPackageManager")
			{
				return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
			}
			if (methodName == "getLaunchIntentForPackage")
			{
				return StubHost.installedApps.Contains((string)args[0]) ? (T)(object)new AndroidJavaObject("android.content.Intent") : default(T);
			}
			throw new NotSupportedException(className + "." + methodName + " is not on the stand-in device");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}

	// What only the host uses: the scene, its loading, the frames, the keys, the touches and the device's apps.
	public static class StubHost
	{
		public static List<GameObject> Scene = new List<GameObject>();
		public static bool HasQuit;
		internal static List<Invocation> invocations = new List<Invocation>();
		internal static HashSet<string> installedApps = new HashSet<string>();
		internal static double time;
		internal static float deltaTime;
		internal static KeyCode? keyDown;
		static Dictionary<FieldInfo, object> initialStatics;

		// A new run: an empty scene and, as Unity's domain reload, the game's static fields as they first were.
		public static void Reset(Assembly game)
		{
			Scene.Clear();
			invocations.Clear();
			installedApps.Clear();
			time = 0;
			HasQuit = false;
			AudioListener.volume = 1f;
			if (initialStatics == null)
			{
				initialStatics = new Dictionary<FieldInfo, object>();
				foreach (Type type in game.GetTypes())
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (type.IsSubclassOf(typeof(MonoBehaviour)) && !field.IsLiteral && !field.IsInitOnly)
						{
							initialStatics[field] = field.GetValue(null);
						}
					}
				}
			}
			foreach (KeyValuePair<FieldInfo, object> initial in initialStatics)
			{
				initial.Key.SetValue(null, initial.Value);
			}
		}

		public static void MakePrefab(GameObject gameObject)
		{
			Scene.Remove(gameObject);
		}

		public static void LoadScene()
		{
			foreach (GameObject gameObject in Scene.ToArray())
			{
				if (gameObject.activeSelf)
				{
					Send(gameObject, "Awake");
				}
			}
		}

		public static void InstallApp(string packageName)
		{
			installedApps.Add(packageName);
		}

		public static void PressKey(KeyCode key)
		{
			keyDown = key;
		}

		public static void Tap(GameObject gameObject)
		{
			Collider2D collider = gameObject.GetComponent<Collider2D>();
			if (collider != null && collider.enabled)
			{
				Send(gameObject, "OnMouseDown");
			}
		}

		public static void Drop(GameObject dragged, GameObject target)
		{
			dragged.transform.position = target.transform.position;
			// Only the dragged object is sent OnTriggerEnter2D; Unity reports a trigger contact to
			// the scripts on both objects.
			Send(dragged, "OnTriggerEnter2D", target.GetComponent<Collider2D>());
		}

		// One frame: Start before an object's first Update, Update on active behaviours, then the timers that are due.
		public static void Step(float frameTime)
		{
			deltaTime = frameTime;
			foreach (string message in new string[] { "Start", "Update" })
			{
				foreach (GameObject gameObject in Scene.ToArray())
				{
					foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>())
					{
						// Start is sent even to a disabled behaviour, which Unity skips until it
						// is enabled.
						if (gameObject.activeSelf && Scene.Contains(gameObject) && (message == "Start" ? !behaviour.started : behaviour.enabled))
						{
							behaviour.started = true;
							Call(behaviour, message);
						}
					}
				}
			}
			keyDown = null;
			time += frameTime;
			foreach (Invocation invocation in invocations.ToArray())
			{
				while (invocations.Contains(invocation) && invocation.due <= time)
				{
					if (invocation.repeatRate < 0 || !Scene.Contains(invocation.behaviour.gameObject))
					{
						invocations.Remove(invocation);
					}
					invocation.due += invocation.repeatRate;
					if (Scene.Contains(invocation.behaviour.gameObject))
					{
						Call(invocation.behaviour, invocation.methodName);
					}
				}
			}
		}

		internal static bool Send(GameObject gameObject, string methodName, params object[] args)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>())
			{
				received |= Call(behaviour, methodName, args);
			}
			return received;
		}

		static bool Call(MonoBehaviour behaviour, string methodName, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
			return method != null;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Font font;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
