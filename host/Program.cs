// The host: does the engine's part for the game's scripts. It loads the first scene, runs frames of
// 1/30 s and takes the commands listed in README.md, one a line, from standard input or a script file.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	const float FrameTime = 1f / 30f;

	public static int Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		string data = "save", script = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--data") data = args[++i];
			else if (args[i] == "--seed") UnityEngine.Random.seed = int.Parse(args[++i]);
			else script = args[i];
		}
		Application.persistentDataPath = Path.GetFullPath(data);
		Engine.SceneBuilder = Scenes.Build;
		// The store's receipt-verification server: the stand-in on this machine; AppStoreReciept reads its address.
		Environment.SetEnvironmentVariable("VERIFY_RECEIPT_URL", ReceiptServer.Start());
		Engine.LoadScene(AppConst.SceneNameTitle);
		Engine.Step(FrameTime);

		TextReader input = script != null ? new StreamReader(script) : Console.In;
		string line;
		while ((line = input.ReadLine()) != null)
		{
			line = line.Split('#')[0].Trim();
			if (line.Length == 0) continue;
			Console.WriteLine("> " + line);
			if (!Execute(line.Split(' ', StringSplitOptions.RemoveEmptyEntries))) return 0;
		}
		Execute(new[] { "quit" });
		return 0;
	}

	/// <summary>Runs one command; false when the program ends.</summary>
	static bool Execute(string[] c)
	{
		switch (c[0])
		{
		case "wait":
			for (int n = (int)Math.Round(Float(c[1]) / FrameTime); n > 0; n--) Engine.Step(FrameTime);
			break;
		case "key":
			Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), c[1]));
			Engine.Step(FrameTime);
			break;
		case "tap":
			Tap(new Vector3(Float(c[1]), Float(c[2]), 0));
			break;
		case "tapobj":
			GameObject target = Find(c[1]);
			if (target != null) Tap(Camera.main.WorldToScreenPoint(target.transform.position));
			break;
		case "send":
			GameObject receiver = Find(c[1]);
			if (receiver != null) receiver.SendMessage(c[2], c.Length > 3 ? Arg(c[3]) : null);
			break;
		case "drag":
			GameObject dragged = Find(c[1]);
			if (dragged != null) dragged.SendMessage("OnDrag", new Vector2(Float(c[2]), Float(c[3])));
			break;
		case "show":
			foreach (GameObject root in Engine.Roots)
			{
				GameObject shown = c.Length > 1 ? Find(c[1]) : root;
				if (shown != null) Show(shown.transform, 0);
				if (c.Length > 1) break;
			}
			break;
		case "pause":
		case "resume":
			Engine.CallAll("OnApplicationPause", c[0] == "pause");
			break;
		case "quit":
			Engine.CallAll("OnApplicationQuit");
			return false;
		default:
			Console.WriteLine("unknown command: " + c[0]);
			break;
		}
		return true;
	}

	static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static object Arg(string s)
	{
		int i; float f;
		if (int.TryParse(s, out i)) return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		return s;
	}

	static GameObject Find(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go == null) Console.WriteLine("no active object " + path);
		return go;
	}

	static void Tap(Vector3 screen)
	{
		// Down in one frame, up in the next.
		Input.PressMouse(screen);
		Engine.Step(FrameTime);
		Engine.Step(FrameTime);
	}

	/// <summary>Prints an active object and its active children, with what their widgets show.</summary>
	static void Show(Transform t, int depth)
	{
		if (!t.gameObject.activeInHierarchy) return;
		var sb = new StringBuilder(new string(' ', depth * 2) + t.name);
		Vector3 p = t.localPosition;
		if (p != Vector3.zero) sb.Append(" " + p);
		foreach (Component c in t.gameObject.GetComponents<Component>())
		{
			if (c is UILabel) sb.Append(" label=\"" + ((UILabel)c).text.Replace("\n", "\\n") + "\"");
			else if (c is UISprite)
			{
				var s = (UISprite)c;
				sb.Append(" sprite=" + s.spriteName);
				if (s.fillAmount < 1f) sb.Append(" fill=" + s.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
			}
			if (c is UIWidget && ((UIWidget)c).alpha < 1f) sb.Append(" alpha=" + ((UIWidget)c).alpha.ToString("0.00", CultureInfo.InvariantCulture));
			if (c is UISlider) sb.Append(" value=" + ((UISlider)c).sliderValue.ToString("0.00", CultureInfo.InvariantCulture));
			if (c is Behaviour && !((Behaviour)c).enabled || c is Collider && !((Collider)c).enabled) sb.Append(" (" + c.GetType().Name + " off)");
		}
		Console.WriteLine(sb.ToString());
		foreach (Transform child in t) Show(child, depth + 1);
	}
}
