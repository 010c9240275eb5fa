// Engine stand-in: the part of the engine that runs the scripts. It keeps the loaded scene, calls the
// scripts' messages as the engine would (Awake, Start, Update, OnGUI, OnMouseDown, OnApplicationPause,
// OnDestroy), copies prefabs and loads scenes. The host drives it: it builds scenes, runs frames,
// delivers taps and suspends the app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static string pendingLevel;
		static bool building;

		public static TextWriter Out = Console.Out;
		public static readonly List<string> Errors = new List<string>();
		// Sets up the named scene; called by Application.LoadLevel at the end of the frame.
		public static Action<string> SceneLoader;
		public static string LoadedScene;
		public static int SceneSerial;

		public static void Reset()
		{
			scene.Clear();
			Errors.Clear();
			pendingLevel = null;
			building = false;
			Time.time = 0f;
			Random.seed = 1;
			Resources.prefabs.Clear();
			PlayerPrefs.Reload();
		}

		internal static void Register(GameObject go) { scene.Add(go); }

		internal static List<GameObject> SceneObjects() { return scene; }

		// What the screen shows: the scene's active objects, in the order they were made.
		public static List<GameObject> ActiveObjects() { return scene.FindAll(go => go.activeInHierarchy); }

		// Builds objects without waking them: prefab templates, and scenes until they are wired.
		public static void Build(Action build)
		{
			bool was = building;
			building = true;
			try { build(); }
			finally { building = was; }
		}

		public static void MakePrefab(GameObject go)
		{
			go.isPrefab = true;
			scene.Remove(go);
			foreach (Transform child in go.transform.children)
				MakePrefab(child.gameObject);
		}

		internal static void AwakeTree(GameObject go)
		{
			if (building || go.isPrefab || !go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.awoken && go.activeInHierarchy)
				{
					mb.awoken = true;
					Call(mb, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				AwakeTree(child.gameObject);
		}

		internal static Object Instantiate(Object original)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			Build(() =>
			{
				copy = CloneTree(src, null, map);
				copy.name = src.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component)
						foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
							if (!f.IsInitOnly)
								f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			});
			AwakeTree(copy);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.self = src.self;
			go.transform.parent = parent;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components)
			{
				if (c is Transform)
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children)
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null) && map.TryGetValue(o, out Object mapped))
				return mapped;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				if (typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
					for (int i = 0; i < copy.Length; i++)
						copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		internal static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				DestroyTree(go);
				return;
			}
			Component c = obj as Component;
			if (c != null && !c.destroyed)
			{
				if (c is MonoBehaviour mb && mb.awoken)
					Call(mb, "OnDestroy");
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		static void DestroyTree(GameObject go)
		{
			if (go.destroyed || go.isPrefab)
				return;
			foreach (Transform child in go.transform.children.ToArray())
				DestroyTree(child.gameObject);
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken)
					Call(mb, "OnDestroy");
			foreach (Component c in go.components)
				c.destroyed = true;
			go.destroyed = true;
			scene.Remove(go);
		}

		static bool Live(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in scene)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour mb)
							list.Add(mb);
			return list;
		}

		// One frame: Start for scripts that have not started, Update, OnGUI, then a pending scene load.
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour mb in scripts)
				if (!mb.started && Live(mb))
				{
					mb.started = true;
					Call(mb, "Start");
				}
			foreach (MonoBehaviour mb in scripts)
				if (mb.started && Live(mb))
					Call(mb, "Update");
			GUI.labels.Clear();
			foreach (MonoBehaviour mb in Scripts())
				if (Live(mb))
					Call(mb, "OnGUI");
			if (pendingLevel != null)
				LoadScene(pendingLevel);
		}

		internal static void RequestLevel(string name) { pendingLevel = name; }

		// Unloads every object not kept by DontDestroyOnLoad, sets up the named scene, then wakes it.
		public static void LoadScene(string name)
		{
			pendingLevel = null;
			foreach (GameObject go in scene.ToArray())
				if (go.transform.parent == null && !go.keep)
					DestroyTree(go);
			SceneSerial++;
			Build(() => SceneLoader(name));
			LoadedScene = name;
			Out.WriteLine("scene: " + name);
			foreach (GameObject go in scene.ToArray())
				AwakeTree(go);
		}

		// A tap: OnMouseDown on each script of the object that has started, at the given mouse position.
		public static void MouseDown(GameObject go, Vector3 mouse)
		{
			Input.mousePosition = mouse;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.started && Live(mb))
					Call(mb, "OnMouseDown");
		}

		// The app is suspended and closed: OnApplicationPause, then OnDestroy for everything.
		public static void Quit()
		{
			foreach (MonoBehaviour mb in Scripts())
				if (Live(mb))
					Call(mb, "OnApplicationPause", true);
			foreach (GameObject go in scene.ToArray())
				if (go.transform.parent == null)
					DestroyTree(go);
			PlayerPrefs.Save();
		}

		// Calls a message by reflection, public or private, as the engine does; an exception is
		// logged and the frame goes on.
		internal static void Call(Component target, string name, object arg = null)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null)
				return;
			try
			{
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				string error = target.GetType().Name + "." + name + ": " + e.InnerException;
				Errors.Add(error);
				Console.Error.WriteLine(error);
			}
		}

		static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found))
				return found;
			MethodInfo m = null;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (candidate.Name == name && candidate.GetParameters().Length <= 1)
						m = candidate;
			methods[(type, name)] = m;
			return m;
		}
	}
}
