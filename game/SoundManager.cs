using UnityEngine;

// Plays the game's one-shot sounds through the AudioSource on its object; kept across scenes.
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;
	public AudioClip[] Clips;
	AudioSource source;

	void Awake ()
	{
		Instance = this;
		source = GetComponent<AudioSource> ();
		DontDestroyOnLoad (gameObject);
	}

	public bool IsMute {
		get { return source.mute; }
		set { source.mute = value; }
	}

	public void PlayAudioClip (AudioClip clip, float volume)
	{
		source.PlayOneShot (clip, volume);
	}
}
