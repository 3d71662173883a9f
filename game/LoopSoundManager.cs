using UnityEngine;

// Plays the music, looped, through the AudioSource on its object; kept across scenes.
public class LoopSoundManager : MonoBehaviour
{
	public static LoopSoundManager Instance;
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

	// The clip that is already playing goes on.
	public void Playclip (AudioClip clip)
	{
		if (source.clip == clip && source.isPlaying)
			return;
		source.clip = clip;
		source.loop = true;
		source.Play ();
	}

	public void Pause ()
	{
		source.Pause ();
	}
}
