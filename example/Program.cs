// The start: does Unity's part for the game's scripts and no more. It makes the objects that live
// across scenes, the star prefab and the scenes, loads "Menu", then reads commands from standard input,
// one a line: click NAME, slide NAME VALUE, wait SECONDS, look.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
	// SoundManager.Clips, in the order the scripts index them.
	static readonly string[] clips = {
		"menu_music", "game_music", "level_complete", "click", "camera", "dress_on", "earrings_on", "eyes_on", "eyelashes_on",
		"hair_on", "game_click", "lipstick_on", "necklace_on", "eyebrows_on", "caption1", "caption2", "caption3a", "caption3b"
	};

	public static void Main ()
	{
		Boot ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				Command (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e);
			}
		}
	}

	public static void Boot ()
	{
		GameObject sound = new GameObject ("SoundManager");
		sound.AddComponent<AudioSource> ();
		sound.AddComponent<SoundManager> ().Clips = clips.Select (n => new AudioClip { name = n }).ToArray ();
		GameObject music = new GameObject ("LoopSoundManager");
		music.AddComponent<AudioSource> ();
		music.AddComponent<LoopSoundManager> ();
		new GameObject ("GirlGameConfigs").AddComponent<GirlGameConfigs> ();
		new GameObject ("BribeviaMoreGames").AddComponent<BribeviaMoreGames> ();
		Engine.Prefab ("starseffect3_small", star => {
			star.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = "star" };
			ParticleEmitter emitter = star.AddComponent<ParticleEmitter> ();
			emitter.minEmission = 10;
			emitter.maxEmission = 20;
			star.AddComponent<rampDownParticle> ().delayTime = 0.1f;
			moveThisAdvanced move = star.AddComponent<moveThisAdvanced> ();
			move.translationSpeedXRnd = 1;
			move.gravity = -1;
			star.AddComponent<destroyThisTimed> ();
			star.AddComponent<DeadTime> ().deadTime = 2;
		});
		Scenes.Register ();
		Application.LoadLevel ("Menu");
	}

	public static void Command (string line)
	{
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0)
			return;
		GameObject target = word.Length > 1 ? Engine.Objects.FirstOrDefault (g => g.name == word [1] && g.activeInHierarchy) : null;
		float number = 0;
		bool numbered = float.TryParse (word [word.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		if (word [0] == "click" && target != null) {
			foreach (IPointerDownHandler handler in target.GetComponents<IPointerDownHandler> ())
				handler.OnPointerDown (new PointerEventData ());
			target.GetComponent<Button> ()?.onClick.Invoke ();
			target.SendMessage ("OnMouseDown");
		} else if (word [0] == "slide" && word.Length == 3 && numbered && target?.GetComponent<Slider> () != null)
			target.GetComponent<Slider> ().value = number;
		else if (word [0] == "wait" && word.Length == 2 && numbered)
			Engine.Run (number);
		else if (word [0] == "look")
			Look (Engine.Objects.Where (g => g.transform.parent is null).Select (g => g.transform).ToArray (), "");
		else
			Console.WriteLine ("? " + line + ": no such command, or no active object of that name");
	}

	// The stand-in's screen: the active objects as a tree.
	static void Look (Transform[] level, string indent)
	{
		foreach (Transform t in level.Where (t => t.gameObject.activeSelf)) {
			string line = indent + t.name + " at " + t.position + " scale " + t.localScale;
			Renderer drawn = t.GetComponent<Renderer> ();
			if (drawn?.sprite != null)
				line += " sprite " + drawn.sprite.name + (drawn.color.a < 1 ? FormattableString.Invariant ($" alpha {drawn.color.a:0.##}") : "");
			if (t.GetComponent<Camera> () != null)
				line += FormattableString.Invariant ($" size {t.GetComponent<Camera> ().orthographicSize:0.##}");
			if (t.GetComponent<Slider> () != null)
				line += FormattableString.Invariant ($" value {t.GetComponent<Slider> ().value:0.##}");
			AudioSource audio = t.GetComponent<AudioSource> ();
			if (audio != null)
				line += (audio.mute ? " muted" : "") + (audio.isPlaying ? " playing " + audio.clip.name : "");
			Console.WriteLine (line);
			Look (Enumerable.Range (0, t.childCount).Select (t.GetChild).ToArray (), indent + "  ");
		}
	}
}
