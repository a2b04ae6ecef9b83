// The example's commands, one a line: wait SECONDS, tap NAME, tap X Y, press X Y, move X Y,
// release, key NAME, load N, send NAME METHOD, pause, resume, show, prefs, quit. Lines starting
// with # are comments.
using System;
using System.Globalization;
using UnityEngine;

public static class Commands
{
	public static void Run(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		Console.WriteLine("> " + line.Trim());
		switch (w[0])
		{
			case "wait":
				Wait(Number(w[1]));
				break;
			case "tap":
				if (w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x))
					Tap(x, Number(w[2]));
				else
					TapObject(string.Join(" ", w, 1, w.Length - 1));
				break;
			case "press":
				EngineHost.SetMouse(Number(w[1]), Number(w[2]));
				EngineHost.SetMouseButton(true);
				EngineHost.RunFrame();
				break;
			case "move":
				EngineHost.SetMouse(Number(w[1]), Number(w[2]));
				EngineHost.RunFrame();
				break;
			case "release":
				EngineHost.SetMouseButton(false);
				EngineHost.RunFrame();
				break;
			case "key":
				EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
				EngineHost.RunFrame();
				break;
			case "load":
				EngineHost.LoadScene(int.Parse(w[1]));
				break;
			case "send":
				Find(w[1]).SendMessage(w[2]);
				break;
			case "pause":
				EngineHost.Pause(true);
				break;
			case "resume":
				EngineHost.Pause(false);
				break;
			case "show":
				Show();
				break;
			case "prefs":
				foreach (var pref in PlayerPrefs.All)
					Console.WriteLine(pref.Key + " = " + pref.Value);
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("Unknown command: " + w[0]);
				break;
		}
	}

	public static void Wait(float seconds)
	{
		for (float t = 0; t < seconds - 1e-4f && !EngineHost.Quitted; t += EngineHost.FrameTime)
			EngineHost.RunFrame();
	}

	/// <summary>Presses for one frame at screen pixels and releases the next.</summary>
	public static void Tap(float x, float y)
	{
		EngineHost.SetMouse(x, y);
		EngineHost.SetMouseButton(true);
		EngineHost.RunFrame();
		EngineHost.SetMouseButton(false);
		EngineHost.RunFrame();
	}

	/// <summary>Taps the centre of the named active object, seen through its button's camera or the main one.</summary>
	public static void TapObject(string name)
	{
		GameObject go = Find(name);
		KButton button = go.GetComponent<KButton>();
		Camera cam = button != null && button.cam ? button.cam : Camera.main;
		Vector3 p = cam.WorldToScreenPoint(go.transform.position);
		Tap(p.x, p.y);
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) throw new ArgumentException("No active object named " + name);
		return go;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Each active object with its name, position and text.</summary>
	public static void Show()
	{
		foreach (GameObject go in EngineHost.Objects)
		{
			if (!go.activeInHierarchy) continue;
			tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
			GUIText gui = go.GetComponent<GUIText>();
			string s = text != null ? text.text : gui != null ? gui.text : null;
			Console.WriteLine(go.name + " " + go.transform.position + (s != null ? " \"" + s + "\"" : ""));
		}
	}
}
