// Stand-ins for the outside plugins the game calls: uniSWF's MovieClipBehaviour (a Flash movie on an
// object; here it only keeps and prints the label it plays), MiniJSON (hands on to System.Text.Json)
// and the UniScreenshot plugin (writes a blank placeholder PNG where the capture would go).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public class MovieClipBehaviour : MonoBehaviour
{
	public string swf;
	/// <summary>The movie's parent is its transform's parent.</summary>
	public Transform parent { get { return transform.parent; } }
	public void GotoAndPlay(string label)
	{
		Engine.Output("[movie] " + name + " " + label);
	}
}

namespace MiniJSON
{
	/// <summary>Objects come back as Dictionary&lt;string, object&gt;, arrays as List&lt;object&gt;, integers as long.</summary>
	public static class Json
	{
		public static object Deserialize(string json)
		{
			try { using (JsonDocument doc = JsonDocument.Parse(json)) return Convert(doc.RootElement); }
			catch (JsonException) { return null; }
		}

		static object Convert(JsonElement e)
		{
			switch (e.ValueKind)
			{
			case JsonValueKind.Object:
				var d = new Dictionary<string, object>();
				foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = Convert(p.Value);
				return d;
			case JsonValueKind.Array:
				var l = new List<object>();
				foreach (JsonElement i in e.EnumerateArray()) l.Add(Convert(i));
				return l;
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.Number: long n; return e.TryGetInt64(out n) ? (object)n : e.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
			}
		}
	}
}

public static class UniScreenshot
{
	static readonly byte[] BlankPng = System.Convert.FromBase64String(
		"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");
	static bool _created;
	static int _count;
	public static void Create() { _created = true; }
	public static void CaptureScreenshot()
	{
		if (!_created) return;
		Directory.CreateDirectory(Application.persistentDataPath);
		string path = Path.Combine(Application.persistentDataPath, "screenshot" + (++_count) + ".png");
		File.WriteAllBytes(path, BlankPng);
		Engine.Output("[screenshot] " + path);
	}
}
