using UnityEngine;

/// <summary>
/// The menu music, kept across scenes. A menu scene that brings a second player starts the first
/// one again instead. It plays while music is on.
/// </summary>
public class MusicPlayer : MonoBehaviour
{
	public static MusicPlayer instance;

	void Awake()
	{
		if (instance != null && instance != this)
		{
			instance.Play();
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		Play();
	}

	public void Play()
	{
		AudioSource music = GetComponent<AudioSource>();
		if (PlayerProfile.instance.pMusicOn > 0 && !music.isPlaying)
		{
			music.Play();
		}
	}

	public void Stop()
	{
		GetComponent<AudioSource>().Stop();
	}
}
