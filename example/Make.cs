// Host: small helpers that build scene and prefab objects in code, named as the scripts find them.
using System;
using UnityEngine;

static class Make
{
	public static GameObject Obj(string name, float x = 0f, float y = 0f, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0f);
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(string name, float x = 0f, float y = 0f, GameObject parent = null, bool active = true) where T : Component
	{
		return Obj(name, x, y, parent, active).AddComponent<T>();
	}

	// A button that calls the method the scene leaves to it.
	public static GameObject Button(string name, MonoBehaviour target, string method, float x = 0f, float y = 0f, GameObject parent = null, bool active = true)
	{
		UIButton button = Add<UIButton>(name, x, y, parent, active);
		button.scriptWithMethodToInvoke = target;
		button.methodToInvoke = method;
		return button.gameObject;
	}

	public static T[] Many<T>(int count, Func<int, T> make)
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++)
			items[i] = make(i);
		return items;
	}

	public static AudioSource Sound(GameObject go)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = new AudioClip();
		return source;
	}

	public static TextMesh[] Texts(string name, int count, GameObject parent)
	{
		return Many(count, i => Add<TextMesh>(name + (i + 1), 0f, -20f * i, parent));
	}
}
