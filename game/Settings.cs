/*
 * Runs the settings screen: on start it plays staggered entry tweens, starts looping clip 0 and
 * matches the sound button sprite and both audio managers to SoundManager's mute flag; the home
 * and sound buttons do nothing while the exit view reports showing.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{
	public GameObject bg;
	public GameObject setting_board;
	public GameObject homebtn;
	public GameObject soundbtn;
	public Sprite soundoff;
	public Sprite soundon;

	void Start ()
	{
		if (GirlGameConfigs.mee) {
		}
		
		menuanim ();

		// SoundManager and LoopSoundManager instances must already exist; neither is checked here.
		LoopSoundManager.Instance.Playclip (SoundManager.Instance.Clips [0]);

		// SoundManager's flag decides the state and is copied to LoopSoundManager so both agree.
		if (SoundManager.Instance.IsMute) {
			soundbtn.GetComponent<UnityEngine.UI.Image> ().sprite = soundoff;
			SoundManager.Instance.IsMute = true;
			LoopSoundManager.Instance.IsMute = true;
		} else {
			soundbtn.GetComponent<UnityEngine.UI.Image> ().sprite = soundon;
			SoundManager.Instance.IsMute = false;
			LoopSoundManager.Instance.IsMute = false;
		}
	}

	void menuanim ()
	{
		
		iTween.FadeFrom (bg.gameObject, iTween.Hash ("alpha", 200, "time", 0.5, "delay", 0.2));
		iTween.ScaleFrom (setting_board.gameObject, iTween.Hash ("x", 0.01, "y", 0.01, "time", 0.7, "delay", 0.3, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		// The home button enters at 1s and the sound button at 2s, each sliding in from local x
		// 520 while growing from 0.01.
		iTween.MoveFrom (homebtn, iTween.Hash ("x", 520, "time", 0.5, "delay", 1.0f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom (soundbtn, iTween.Hash ("x", 520, "time", 0.5, "delay", 2, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		
		iTween.ScaleFrom (homebtn, iTween.Hash ("x", 0.01, "y", 0.01, "time", 0.5, "delay", 1.0f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.ScaleFrom (soundbtn, iTween.Hash ("x", 0.01, "y", 0.01, "time", 0.5, "delay", 2, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
	}

	public void clicked_home ()
	{
		// Clicks are ignored while BribeviaMoreGames reports its exit view showing.
		if (!BribeviaMoreGames.mee.IsExitShowing)
			Application.LoadLevel ("Menu");
	}
	
	/// <summary>
	/// Flips both managers' mute together and swaps the sprite to match, so the managers stay in
	/// step.
	/// </summary>
	public void clicked_soundbtn ()
	{
		if (!BribeviaMoreGames.mee.IsExitShowing) {
			print ("Soundbtn == " + SoundManager.Instance.IsMute);
			if (SoundManager.Instance.IsMute) {
				soundbtn.GetComponent<UnityEngine.UI.Image> ().sprite = soundon;
				SoundManager.Instance.IsMute = false;
				LoopSoundManager.Instance.IsMute = false;
			} else {
				soundbtn.GetComponent<UnityEngine.UI.Image> ().sprite = soundoff;
				SoundManager.Instance.IsMute = true;
				LoopSoundManager.Instance.IsMute = true;
			}
		}
	}
}
