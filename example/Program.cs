// Host: plays the engine's part for the game, and no more. It sets the screen, the data folder and
// the saved-preferences file, registers the prefab templates, sets up each scene by name, runs
// frames of 1/30 s and takes typed commands from standard input:
//   tap NAME [X Y]   a tap on the active object NAME on screen (the mouse at X Y, by default its position)
//   wait SECONDS     game time passes
//   look             what the screen shows
//   quit             the app is suspended and closed (also at the end of input)
// Usage: Host [WIDTH HEIGHT] [--prefs FILE]
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class Host
{
	const float FRAME = 1f / 30f;

	public Host(string prefsPath, int width = 960, int height = 640)
	{
		Screen.width = width;
		Screen.height = height;
		Application.dataPath = AppContext.BaseDirectory;
		PlayerPrefs.path = prefsPath;
		Engine.Reset();
		Engine.Build(Prefabs.RegisterAll);
		Engine.SceneLoader = Scenes.Load;
		Engine.LoadScene("splash");
		Frame();
	}

	// A frame; when it loads a scene, the new scene gets its first frame too.
	void Frame()
	{
		for (int i = 0; i < 10; i++)
		{
			int serial = Engine.SceneSerial;
			Engine.Step(FRAME);
			if (serial == Engine.SceneSerial)
				return;
		}
	}

	void Wait(float seconds)
	{
		for (int i = 0; i < (int)Math.Round(seconds / FRAME); i++)
			Frame();
	}

	void Tap(string name, float? x = null, float? y = null)
	{
		GameObject go = GameObject.Find(name);
		if (go == null || !OnScreen(go))
		{
			Engine.Out.WriteLine("no " + name + " on screen");
			return;
		}
		Vector3 at = go.transform.position;
		Engine.MouseDown(go, new Vector3(x ?? at.x, y ?? at.y, 0f));
		Frame();
	}

	// Objects parked or slid off the screen are neither shown nor tapped.
	static bool OnScreen(GameObject go)
	{
		Vector3 at = go.transform.position;
		return at.x >= 0f && at.x <= Screen.width && at.y >= 0f && at.y <= Screen.height;
	}

	public string Look()
	{
		StringBuilder screen = new StringBuilder("scene " + Engine.LoadedScene + "\n");
		foreach (GameObject go in Engine.ActiveObjects())
		{
			if (!OnScreen(go))
				continue;
			List<string> shows = new List<string>();
			TextMesh text = go.GetComponent<TextMesh>();
			if (text != null && text.text != null)
				shows.Add("\"" + text.text + "\"");
			UIButton button = go.GetComponent<UIButton>();
			if (button != null)
				shows.Add(button.controlIsEnabled ? button.controlState.ToString() : "LOCKED");
			SpriteBase sprite = go.GetComponent<SpriteBase>();
			if (sprite != null)
				shows.Add("anim " + sprite.GetCurAnim().index);
			UIProgressBar bar = go.GetComponent<UIProgressBar>();
			if (bar != null && !bar.hidden)
				shows.Add("bar " + bar.Value.ToString("0.00"));
			string path = go.name;
			for (Transform parent = go.transform.parent; parent != null; parent = parent.parent)
				path = parent.gameObject.name + "/" + path;
			screen.Append(path + (shows.Count > 0 ? " [" + string.Join(", ", shows) + "]" : "") + "\n");
		}
		foreach (string label in GUI.labels)
			screen.Append("label \"" + label + "\"\n");
		return screen.ToString();
	}

	public void Quit()
	{
		Engine.Quit();
	}

	// One typed command; false for quit.
	public bool Command(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		if (words[0] == "quit")
			return false;
		if (words[0] == "tap" && words.Length == 2)
			Tap(words[1]);
		else if (words[0] == "tap" && words.Length == 4)
			Tap(words[1], float.Parse(words[2]), float.Parse(words[3]));
		else if (words[0] == "wait" && words.Length == 2)
			Wait(float.Parse(words[1]));
		else if (words[0] == "look")
			Engine.Out.Write(Look());
		else
			Engine.Out.WriteLine("commands: tap NAME [X Y], wait SECONDS, look, quit");
		return true;
	}

	// Runs typed commands until quit or the end of input, then suspends and closes the app.
	public void Run(TextReader input)
	{
		string line;
		while ((line = input.ReadLine()) != null && Command(line))
		{
		}
		Quit();
	}

	public static void Main(string[] args)
	{
		string prefs = "player.prefs";
		int width = 960, height = 640;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--prefs")
				prefs = args[++i];
			else
			{
				width = int.Parse(args[i]);
				height = int.Parse(args[++i]);
			}
		}
		new Host(Path.GetFullPath(prefs), width, height).Run(Console.In);
	}
}
