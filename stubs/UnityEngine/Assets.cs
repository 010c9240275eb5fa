// Engine stand-in: resources, saved preferences and the components the scripts read back (text,
// sound, renderer, collider, camera, GUI labels). No art is shipped: textures and sounds are blank
// placeholders, and nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text;
	}

	public class Texture2D : Object { }

	public class AudioClip : Object
	{
		public float length = 1f;
		public bool isReadyToPlay { get { return true; } }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		// The host registers the prefab templates the scripts ask for; a template is never in a scene.
		public static void Register(string path, GameObject prefab)
		{
			Engine.MakePrefab(prefab);
			prefabs[path] = prefab;
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type type)
		{
			if (prefabs.TryGetValue(path, out GameObject prefab) && type.IsAssignableFrom(typeof(GameObject)))
				return prefab;
			string file = Path.Combine(Application.dataPath, "Resources", path + ".txt");
			if (type.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file))
				return new TextAsset { name = path, text = File.ReadAllText(file) };
			if (type == typeof(Texture2D))
				return new Texture2D { name = path };
			if (type == typeof(AudioClip))
				return new AudioClip { name = path };
			return null;
		}
	}

	// Kept in a file whose path the host sets, so a saved game survives a restart.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		public static string path
		{
			get { return file; }
			set { file = value; Reload(); }
		}

		internal static void Reload()
		{
			values.Clear();
			if (file == null || !File.Exists(file))
				return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split('\t');
				if (parts[1] == "i")
					values[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
				else if (parts[1] == "f")
					values[parts[0]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
				else
					values[parts[0]] = parts[2];
			}
		}

		public static void Save()
		{
			if (file == null)
				return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
			{
				string kind = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				lines.Add(pair.Key + "\t" + kind + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(file, lines);
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int def) { return values.TryGetValue(key, out object v) && v is int i ? i : def; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float def) { return values.TryGetValue(key, out object v) && v is float f ? f : def; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def) { return values.TryGetValue(key, out object v) && v is string s ? s : def; }
	}

	public class Material
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public void SetTexture(string propertyName, Texture2D texture) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		public Material material { get { return shared ?? (shared = new Material()); } set { shared = value; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	// Sound is not heard: a clip counts as playing for its length of game time.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float startTime = -1f;

		public bool isPlaying
		{
			get { return startTime >= 0f && clip != null && (loop || Time.time - startTime < clip.length); }
		}
		public void Play() { startTime = Time.time; }
		public void Stop() { startTime = -1f; }
		public void Pause() { startTime = -1f; }
	}

	public class GUIStyle
	{
		public int fontSize = 20;
	}

	public static class GUI
	{
		// Labels drawn in OnGUI this frame, kept for the host to show.
		public static readonly List<string> labels = new List<string>();
		public static int depth;
		public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text); }
	}
}
