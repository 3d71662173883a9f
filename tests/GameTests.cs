/*
 * Drives the whole game through text commands and checks what it shows, plays and stores. Before
 * each test the constructor resets the engine and boots the program afresh. Each test then issues
 * commands such as wait, click and slide through Program.Command, looks objects up by name in
 * Engine.Objects, and captures the console lines that report sounds, ad requests and opened links.
 * Many asserts sit just before and just after a wait, pinning down the moment a tween or clip
 * ends.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's jobs, through the scenes that the example registers and the commands a user gives it.
public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so this runs before each one. Engine.Reset
	/// clears the static state a previous test left behind, then Boot starts the program again in
	/// the Menu scene.
	/// </summary>
	public GameTests ()
	{
		Engine.Reset ();
		Program.Boot ();
	}

	/// <summary>
	/// Runs the commands one at a time in order; a command that throws stops the rest.
	/// </summary>
	static void Do (params string[] commands)
	{
		foreach (string command in commands)
			Program.Command (command);
	}

	/// <summary>
	/// Redirects Console.Out into a buffer while the commands run and returns everything written.
	/// The finally restores the previous writer even when a command throws, so later tests still
	/// print to the real console.
	/// </summary>
	static string Heard (params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter heard = new StringWriter ();
		Console.SetOut (heard);
		try {
			Do (commands);
		} finally {
			Console.SetOut (console);
		}
		return heard.ToString ();
	}

	/// <summary>
	/// First throws when no object has that name, so a missing object fails the test at once
	/// instead of giving null; when names repeat, the earliest in Engine.Objects wins.
	/// </summary>
	static GameObject Find (string name) { return Engine.Objects.First (g => g.name == name); }
	/// <summary>
	/// Uses activeInHierarchy, so an object counts as hidden when it or any parent is inactive.
	/// </summary>
	static bool Shown (string name) { return Find (name).activeInHierarchy; }
	/// <summary>
	/// Returns the material's _HSVAAdjust vector; the slider test shows hue_slider setting x,
	/// bright_slider setting z and alpha_slider setting w.
	/// </summary>
	static Vector4 Colour (string name) { return Find (name).GetComponent<SpriteRenderer> ().material.GetVector ("_HSVAAdjust"); }

	/// <summary>
	/// Lets the Menu run 0.1 s, enters the Game scene, then waits 1.5 s, beyond the one second
	/// after which the start test finds the character settled at x = 0.
	/// </summary>
	static void InGame () { Do ("wait 0.1", "click playbtn", "wait 1.5"); }

	[Fact]
	public void MenuAsksForAnAdPlaysMusicAnimatesAndMakesTheLockTable ()
	{
		// At 1.2 s the play button is still sliding in from the right (x above 250); by 3.2 s it
		// rests at 250, to two decimal places.
		string heard = Heard ("wait 1.2");
		Assert.Contains ("ad request: menu", heard);
		Assert.Contains ("sound: menu_music (looped)", heard);
		Assert.True (PlayerPrefs.HasKey ("AllObjs"));
		Assert.True (Find ("playbtn").transform.localPosition.x > 250);
		Do ("wait 2");
		Assert.Equal (250, Find ("playbtn").transform.localPosition.x, 2);
		Assert.True (Find ("title").GetComponent<Animator> ().enabled);
	}

	[Fact]
	public void MenuButtonsLoadTheirScenesButNotWhileTheExitViewShows ()
	{
		// While the exit view shows, all three menu buttons are ignored and the Menu stays loaded;
		// once the view is cleared, the same buttons load their scenes and homebtn leads back.
		BribeviaMoreGames.mee.IsExitShowing = true;
		Do ("click playbtn", "click settingsbtn", "click storebtn");
		Assert.Equal ("Menu", Application.loadedLevelName);
		BribeviaMoreGames.mee.IsExitShowing = false;
		Do ("click settingsbtn");
		Assert.Equal ("Settings", Application.loadedLevelName);
		Do ("click homebtn", "click storebtn");
		Assert.Equal ("Store", Application.loadedLevelName);
		Do ("click homebtn", "click playbtn");
		Assert.Equal ("Game", Application.loadedLevelName);
	}

	[Fact]
	public void UnlockAllUnlocksEveryItem ()
	{
		// unlockAll runs after the Menu has had 0.1 s. Afterwards item0_9, which
		// ALockedItemIsNotPutOn finds locked, puts hair9 on, and slot (3, 4) is open too.
		Do ("wait 0.1");
		Menupage.instance.unlockAll ();
		InGame ();
		Do ("click item0_9", "wait 1");
		Assert.True (Shown ("hair9"));
		Assert.False (GameController.instance.isitLocked (3, 4));
	}

	[Fact]
	public void SoundButtonFlipsBothManagersAndTheIcon ()
	{
		// Muting in Settings must carry into the game: the trip home, into the game and putting on
		// item0_1 prints no sound line at all.
		Do ("click settingsbtn", "wait 0.1", "click soundbtn");
		Assert.True (SoundManager.Instance.IsMute && LoopSoundManager.Instance.IsMute);
		Assert.Equal ("sound_off", Find ("soundbtn").GetComponent<UnityEngine.UI.Image> ().sprite.name);
		Assert.DoesNotContain ("sound:", Heard ("click homebtn", "wait 0.1", "click playbtn", "wait 1", "click item0_1", "wait 1"));
	}

	[Fact]
	public void SettingsFollowSoundManagersMuteState ()
	{
		// Mute is set before Settings opens, so that scene's button and the loop manager must take
		// their state from SoundManager rather than start unmuted.
		SoundManager.Instance.IsMute = true;
		Do ("wait 0.1");
		Assert.DoesNotContain ("menu_music", Heard ("click settingsbtn", "wait 0.1"));
		Assert.True (LoopSoundManager.Instance.IsMute);
		Assert.Equal ("sound_off", Find ("soundbtn").GetComponent<UnityEngine.UI.Image> ().sprite.name);
		Do ("click soundbtn");
		Assert.False (SoundManager.Instance.IsMute || LoopSoundManager.Instance.IsMute);
		Assert.Equal ("sound_on", Find ("soundbtn").GetComponent<UnityEngine.UI.Image> ().sprite.name);
		Do ("click homebtn");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void GameStartsWithMusicHiddenPartsAndOneBackground ()
	{
		// Only the first click is captured. The character starts off to the left at x = -8 and one
		// second later has reached 0.
		string heard = Heard ("wait 0.1", "click playbtn");
		Assert.Contains ("ad request: ingame", heard);
		Assert.Contains ("sound: game_music (looped)", heard);
		Assert.Equal (-8, Find ("char_obj").transform.localPosition.x);
		Do ("wait 1");
		Assert.False (Shown ("levelcomplete_go") || Shown ("anim_eyelashes") || Shown ("anim_lipstick") || Shown ("donebtn") || Shown ("eff1"));
		// Assert.Single with a predicate requires exactly one of the three backgrounds to be
		// shown.
		Assert.Single (new [] { "bg0", "bg1", "bg2" }, Shown);
		Assert.Equal (0, Find ("char_obj").transform.localPosition.x, 3);
		Assert.Equal (0, Find ("blackimg").GetComponent<UnityEngine.UI.Image> ().color.a);
	}

	[Fact]
	public void LocksFollowTheTable ()
	{
		InGame ();
		// In the default table (0, 3) is open while (0, 4) and (2, 2) are locked; unlocking (0, 4)
		// opens only that slot and leaves (0, 5) locked.
		Assert.False (GameController.instance.isitLocked (0, 3));
		Assert.True (GameController.instance.isitLocked (0, 4));
		Assert.True (GameController.instance.isitLocked (2, 2));
		GameController.instance.unlockitem (0, 4);
		Assert.False (GameController.instance.isitLocked (0, 4));
		Assert.True (GameController.instance.isitLocked (0, 5));
	}

	[Fact]
	public void AnItemFliesToTheCharacterAndIsPutOn ()
	{
		InGame ();
		// Choosing mainbtn0 zooms the camera: after 1.5 s its orthographicSize is 3 and its y is
		// 0.6.
		Do ("click mainbtn0", "wait 1.5");
		Assert.Equal (3, Find ("maincam").GetComponent<Camera> ().orthographicSize, 3);
		Assert.Equal (0.6f, Find ("maincam").transform.position.y, 3);
		Do ("click item0_1");
		// The flying copy starts at the clicked item, 10 units lower on z. After 0.55 s it has
		// reached its spot over the character while the real hair1 is still hidden. After another
		// 0.15 s hair1 replaces hair0, with its sound, stars, done button and colour slider.
		Assert.Equal (Find ("item0_1").transform.position + new Vector3 (0, 0, -10), Find ("animimg").transform.position);
		Do ("wait 0.55");
		Assert.Equal (new Vector3 (0, 160, -30), Find ("animimg").transform.localPosition);
		Assert.Equal ("hair1", Find ("animimg").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.False (Shown ("hair1"));
		Assert.Contains ("sound: hair_on", Heard ("wait 0.15"));
		Assert.True (Shown ("hair1"));
		Assert.False (Shown ("hair0"));
		Assert.True (Shown ("starseffect3_small(Clone)") && Shown ("donebtn") && Shown ("colorslider"));
		// Picking an item from another row hides the colour slider again.
		Do ("click item1_1", "wait 0.7");
		Assert.False (Shown ("colorslider"));
	}

	[Fact]
	public void ALockedItemIsNotPutOn ()
	{
		InGame ();
		// The locked item changes nothing: hair0 stays and no done button appears.
		Do ("click item0_9", "wait 1");
		Assert.True (Shown ("hair0"));
		Assert.False (Shown ("hair9") || Shown ("donebtn"));
		Assert.True (GameController.instance.isitLocked (0, 9));
	}

	[Fact]
	public void EyelashesAndLipstickGoOnOnlyAtTheirClipsEnd ()
	{
		InGame ();
		// Eyelashes first play their clip over the old pair, and only 0.6 s later is eyelashes1
		// shown with the clip and eyelashes0 hidden. Lipstick likewise shows the chosen sprite in
		// anim_lipstick while lipstick0 stays, then swaps 0.2 s later.
		Do ("click item2_1", "wait 1.5");
		Assert.True (Shown ("anim_eyelashes") && Shown ("eyelashes0"));
		Do ("wait 0.6");
		Assert.True (Shown ("eyelashes1"));
		Assert.False (Shown ("anim_eyelashes") || Shown ("eyelashes0"));
		Do ("click item7_2", "wait 0.5");
		Assert.Equal ("lipstick2", Find ("anim_lipstick").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.True (Shown ("lipstick0"));
		Do ("wait 0.2");
		Assert.True (Shown ("lipstick2"));
		Assert.False (Shown ("anim_lipstick"));
	}

	[Fact]
	public void SlidersColourTheWornItemResetAndChangeObject ()
	{
		InGame ();
		// Hue 0.5 and alpha 0.25 land in x and w of the worn hair's vector, and reset zeroes it.
		// After changebtn the sliders act on accessory1, so brightness 0.75 colours only that
		// object while hair1 stays at zero.
		Do ("click item0_1", "wait 0.7", "slide hue_slider 0.5", "slide alpha_slider 0.25");
		Assert.Equal (new Vector4 (0.5f, 0, 0, 0.25f), Colour ("hair1"));
		Do ("click resetbtn");
		Assert.Equal (new Vector4 (), Colour ("hair1"));
		Do ("click changebtn", "slide bright_slider 0.75");
		Assert.True (Shown ("accessory1"));
		Assert.False (Shown ("accessory0"));
		Assert.Equal (0.75f, Colour ("accessory1").z);
		Assert.Equal (new Vector4 (), Colour ("hair1"));
		GameController.instance.deactiveColorSlider ();
		Assert.False (Shown ("colorslider"));
	}

	[Fact]
	public void TheDressShowsOneOfThreeCaptionsWithItsSoundOrNone ()
	{
		InGame ();
		string[] captions = { "textimg1", "textimg2", "textimg3" };
		string[] sounds = { "caption1", "caption2", "caption3" };
		var seen = new System.Collections.Generic.HashSet<int> ();
		// Each round clicks the dress and records which caption shows, with -1 meaning none, since
		// FindIndex gives -1 when nothing matches. At most one caption shows, only its own sound
		// is heard, and all captions are gone a second later. The loop stops once all four
		// outcomes have been seen or after 60 rounds, and the final assert requires all four.
		for (int i = 0; i < 60 && seen.Count < 4; i++) {
			string heard = Heard ("click item6_1", "wait 0.55");
			int shown = Array.FindIndex (captions, Shown);
			seen.Add (shown);
			Assert.Equal (shown < 0 ? 0 : 1, captions.Count (Shown));
			Assert.Equal (shown < 0 ? 0 : 1, sounds.Count (heard.Contains));
			if (shown >= 0)
				Assert.Contains (sounds [shown], heard);
			Do ("wait 1");
			Assert.DoesNotContain (captions, Shown);
		}
		Assert.Equal (4, seen.Count);
	}

	[Fact]
	public void DoneCompletesTheLevel ()
	{
		InGame ();
		// mainbtn6 and item0_1 give the character something on before Done is clicked.
		Do ("click mainbtn6", "click item0_1", "wait 1");
		string heard = Heard ("click donebtn");
		Assert.Contains ("sound: level_complete", heard);
		// The looping music stops while level_complete plays.
		Assert.False (LoopSoundManager.Instance.GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (3.6f, Find ("maincam").GetComponent<Camera> ().orthographicSize);
		Assert.False (Shown ("game_btns"));
		Assert.True (Shown ("levelcomplete_go") && Shown ("nextbtn") && Shown ("camerabtn"));
		// Two seconds after Done the character is back at x = 0. At 4.1 s the board shows; by 6.6
		// s it is gone and the loop music plays again.
		Do ("wait 2");
		Assert.Equal (0, Find ("char_obj").transform.localPosition.x, 3);
		Do ("wait 2.1");
		Assert.True (Shown ("cong_board"));
		Do ("wait 2.5");
		Assert.False (Shown ("cong_board"));
		Assert.True (LoopSoundManager.Instance.GetComponent<AudioSource> ().isPlaying);
		Do ("click nextbtn");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void CameraButtonSavesAndShowsThePhotoWhichCanBeSharedOrClosed ()
	{
		// A photo left by an earlier run is deleted first, so File.Exists afterwards proves this
		// run wrote it.
		string photo = Path.Combine (Application.persistentDataPath, "photo.png");
		if (File.Exists (photo))
			File.Delete (photo);
		InGame ();
		Do ("click item0_1", "wait 1", "click donebtn", "wait 4", "click camerabtn", "wait 0.4");
		Assert.True (File.Exists (photo));
		Assert.True (Shown ("photo_frame") && Shown ("sharebtn"));
		Assert.False (Shown ("char_obj") || Shown ("canvas_lc") || Shown ("falling_stars"));
		Assert.Contains ("open: file://" + photo, Heard ("click sharebtn"));
		Do ("click closebtn");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ButtonsClickAndPunchButNotWhileTheExitViewShows ()
	{
		Do ("wait 3");
		Assert.Contains ("sound: click", Heard ("click storebtn"));
		Do ("click homebtn", "click playbtn", "wait 1");
		// 0.04 s into the punch the button is smaller than 1, and after 0.24 s it is back to 1
		// within four decimals. With the exit view showing, a click neither sounds nor punches.
		Assert.Contains ("sound: game_click", Heard ("click mainbtn3", "wait 0.04"));
		Assert.True (Find ("mainbtn3").transform.localScale.x < 1);
		Do ("wait 0.2");
		Assert.Equal (1, Find ("mainbtn3").transform.localScale.x, 4);
		BribeviaMoreGames.mee.IsExitShowing = true;
		Assert.DoesNotContain ("sound:", Heard ("click mainbtn3", "wait 0.04"));
		Assert.Equal (1, Find ("mainbtn3").transform.localScale.x, 4);
	}

	[Fact]
	public void ResetGameReloadsTheGameScene ()
	{
		InGame ();
		Do ("click item0_1", "wait 1");
		// Holding the old controller proves the reload: a destroyed UnityEngine.Object converts to
		// false and the new instance to true, and the reloaded scene starts again with hair0.
		GameController before = GameController.instance;
		GameController.instance.resetGame ();
		Assert.False (before);
		Assert.True (GameController.instance);
		Assert.Equal ("Game", Application.loadedLevelName);
		Assert.True (Shown ("hair0"));
	}
}
