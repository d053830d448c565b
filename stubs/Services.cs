// Stand-in for the Unity 4 engine services (namespace UnityEngine): Application, Screen, Input,
// Debug, PlayerPrefs, Resources, audio, cameras, colliders, WWW, the iAd banner. The host prints
// what they would show or play.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Engine.Output("[log] " + message); }
		public static void LogWarning(object message) { Engine.Output("[warning] " + message); }
		public static void LogException(Exception e) { Engine.Output("[exception] " + e); }
	}

	public static class Application
	{
		public static string persistentDataPath = "save";
		public static string loadedLevelName { get; internal set; } = "";
		public static void OpenURL(string url) { Engine.Output("[url] " + url); }
		public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.RequestLoad(levelName); }
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}

	public enum KeyCode { None, A, M, Return, LeftArrow, RightArrow }

	/// <summary>The host presses keys and the mouse for the next frame.</summary>
	public static class Input
	{
		static HashSet<KeyCode> _keysDown = new HashSet<KeyCode>();
		static bool _down;
		public static Vector3 mousePosition { get; private set; }
		public static bool GetKeyDown(KeyCode key) { return _keysDown.Contains(key); }
		/// <summary>
		/// Only button 0 ever reports a press, and only until the host's EndFrame, unlike Unity,
		/// which also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && _down; }

		public static void PressKey(KeyCode key) { _keysDown.Add(key); }
		public static void PressMouse(Vector3 position) { mousePosition = position; _down = true; }
		internal static void EndFrame()
		{
			_keysDown.Clear();
			_down = false;
		}
		internal static void Clear() { _keysDown.Clear(); _down = false; }
	}

	/// <summary>Persisted as a small JSON file in Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> _values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }
		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (_values == null)
					_values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
				return _values;
			}
		}
		/// <summary>
		/// Writes the file on every SetInt, unlike Unity, which writes PlayerPrefs on Save or at
		/// quit.
		/// </summary>
		public static void SetInt(string key, int value) { Values[key] = JsonSerializer.SerializeToElement(value); Save(); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}
	}

	/// <summary>Finds files under the game's Resources/ folder, beside the program.</summary>
	public static class Resources
	{
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static Object Load(string path)
		{
			string dir = Path.Combine(root, Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
			if (file == null) return null;
			string ext = Path.GetExtension(file);
			if (ext == ".ogg" || ext == ".wav" || ext == ".mp3") return new AudioClip(Path.GetFileName(path));
			if (ext == ".png") return new Texture { name = Path.GetFileName(path) };
			return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
		}
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public bool playOnAwake = true, loop, bypassListenerEffects, bypassEffects, ignoreListenerPause;
		public float volume = 1f;
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play()
		{
			isPlaying = true;
			Engine.Output("[sound] play " + (clip == null ? "(no clip)" : clip.name) + (loop ? " (loop)" : ""));
		}
		public void Stop()
		{
			if (isPlaying) Engine.Output("[sound] stop " + (clip == null ? "(no clip)" : clip.name));
			isPlaying = false;
		}
	}

	public class Texture : Object
	{
		public int width = 1, height = 1;
	}

	/// <summary>
	/// An orthographic camera: orthographicSize is half the screen height in world units, so world
	/// point (0, 0) is at the screen centre.
	/// </summary>
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 4.8f;
		public bool isOrthoGraphic = true;
		public static Camera main
		{
			get
			{
				Camera found = null;
				foreach (GameObject r in Engine.Roots)
					foreach (Camera c in r.GetComponentsInChildren<Camera>())
						if (c.enabled && (found == null || c.tag == "MainCamera" && found.tag != "MainCamera")) found = c;
				return found;
			}
		}
		float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 w = ScreenToWorldPoint(p);
			return new Ray(new Vector3(w.x, w.y, transform.position.z), new Vector3(0, 0, 1));
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>An axis-aligned box around its transform: center and size are in local units.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal bool Contains(Vector3 world)
		{
			Vector3 s = transform.lossyScale, c = transform.position + Vector3.Scale(s, center);
			return Math.Abs(world.x - c.x) <= Math.Abs(size.x * s.x) / 2f && Math.Abs(world.y - c.y) <= Math.Abs(size.y * s.y) / 2f;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
		public Vector3 point;
	}

	/// <summary>Rays go along +z: a hit is an enabled box in an active object under the ray's x, y.</summary>
	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Ray ray, float distance = float.PositiveInfinity)
		{
			var hits = new List<RaycastHit>();
			foreach (GameObject r in Engine.Roots)
				foreach (BoxCollider b in r.GetComponentsInChildren<BoxCollider>())
				{
					float d = b.transform.position.z - ray.origin.z;
					if (b.enabled && d >= 0 && d <= distance && b.Contains(ray.origin))
						hits.Add(new RaycastHit { collider = b, distance = d, point = new Vector3(ray.origin.x, ray.origin.y, b.transform.position.z) });
				}
			return hits.OrderBy(h => h.distance).ToArray();
		}
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance = float.PositiveInfinity)
		{
			RaycastHit[] hits = RaycastAll(ray, distance);
			hit = hits.FirstOrDefault();
			return hits.Length > 0;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>
	/// A real HTTP request (a POST when data is given), done when the answer is in. The host's frames
	/// are not real time, so the answer is awaited before the next frame (the same in every run).
	/// </summary>
	public class WWW
	{
		static readonly HttpClient Client = new HttpClient();
		System.Threading.Tasks.Task _task;
		public string error { get; private set; }
		public string text { get; private set; }
		public bool isDone { get { return _task.IsCompleted; } }
		public WWW(string url) : this(url, null) { }
		public WWW(string url, byte[] postData)
		{
			_task = System.Threading.Tasks.Task.Run(async () =>
			{
				try
				{
					HttpResponseMessage r = postData == null ? await Client.GetAsync(url) : await Client.PostAsync(url, new ByteArrayContent(postData));
					text = await r.Content.ReadAsStringAsync();
					if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				catch (Exception e) { error = e.Message; }
			});
			// The constructor blocks until the answer is in, so isDone is already true, unlike
			// Unity's WWW, which loads in the background.
			_task.Wait();
		}
	}

	/// <summary>The iAd banner: no ad network here, it only records and prints whether it shows.</summary>
	public class ADBannerView
	{
		public enum Type { Banner, MediumRect }
		public enum Layout { Top, Bottom }
		bool _visible;
		public ADBannerView(Type type, Layout layout) { }
		public bool visible
		{
			get { return _visible; }
			set { if (_visible != value) Engine.Output("[banner] " + (value ? "shown" : "hidden")); _visible = value; }
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(System.Type type) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
}
