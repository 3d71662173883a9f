/*
 * Runs the main menu: Start requests a menu ad, plays the intro tweens, starts music and seeds the
 * "AllObjs" lock strings on the first run, matching the defaults in GameController. menuanim
 * staggers the title, character, buttons and icons, then uses Invoke to enable the title and
 * play-button Animators at 2 s and to request another ad at 3.5 s. The three button handlers load
 * the Game, Settings or Store scene unless IsExitShowing is true.
 */
using UnityEngine;

public class Menupage : MonoBehaviour {
	/// <summary>
	/// Counts menuanim runs, and callad only asks for its ad when the count is above zero.
	/// </summary>
	public int isitfirsttime;
	public GameObject bg;
	public GameObject charimg;
	public GameObject title;
	public GameObject storebtn;
	public GameObject settingsbtn;
	public GameObject playbtn;
	private string[] arr_obj;
	public static Menupage instance;

    public GameObject other_gameIcons1;
    public GameObject other_gameIcons2;
    public GameObject other_gameIcons3;
    public GameObject other_gameIcons4;
    public GameObject other_gameIcons5;

	void Start () {
		instance=this;
		
		
		if(GirlGameConfigs.mee)
		{
			
			GirlGameConfigs.mee.showRotationAds(1,AdsPageType.menu,false);
		}
		
		
		menuanim();
		if (LoopSoundManager.Instance) {
			LoopSoundManager.Instance.Playclip (SoundManager.Instance.Clips [0]);
		}
		if (!PlayerPrefs.HasKey ("AllObjs")) {
			
			// The length of each string sets how many objects that item has, and
			// GameController.isitLocked treats positions past the end as locked.
			arr_obj = new string[]{ "0000111111", "0001", "00", "00011", "0000111111", "0000111111", "0000111111", "0000111111" }; // 0 to unlock and 1 to lock
				PlayerPrefsX.SetStringArray ("AllObjs", arr_obj);
		} else {
			
			arr_obj = PlayerPrefsX.GetStringArray ("AllObjs");
		}
	}
	
	void showads()
		
	{
		
		GirlGameConfigs.mee.showRotationAds (1, AdsPageType.menu, false);//Ads.
		
	}
	
	public void unlockAll()

	{
		
		
		arr_obj=PlayerPrefsX.GetStringArray("AllObjs");

				// Replaces every string with zeros of the same length, so all objects read as
				// unlocked.
				arr_obj = new string[] {"0000000000","0000","00","00000","0000000000","0000000000","0000000000","0000000000"};
				PlayerPrefsX.SetStringArray ("AllObjs", arr_obj);
			

	}
	
	
	void menuanim()

	{
		// From-tweens start at the given value and end at each element's current layout, so
		// everything animates into its placed position.
		iTween.FadeFrom(bg.gameObject,iTween.Hash("alpha",200f,"time",0.5f,"delay",0.2f));
		
		
		iTween.MoveFrom(title,iTween.Hash("y",800f,"time",0.5f,"delay",0.5f,"easetype",iTween.EaseType.easeOutBack,"islocal",true));
		
		// The delays stagger the entrance: title at 0.5 s, play at 1 s, store and character at 1.5
		// s, settings at 2 s.
		iTween.MoveFrom(charimg,iTween.Hash("x",-800f,"time",0.5f,"delay",1.5f,"easetype",iTween.EaseType.easeOutBack,"islocal",true));
		
		iTween.MoveFrom(playbtn,iTween.Hash("x",600f,"time",0.5f,"delay",1f,"easetype",iTween.EaseType.easeOutBack,"islocal",true));
		
		iTween.MoveFrom(settingsbtn,iTween.Hash("x",310f,"time",0.5f,"delay",2f,"easetype",iTween.EaseType.easeOutBack,"islocal",true));
		
		iTween.MoveFrom(storebtn,iTween.Hash("x",600f,"time",0.5f,"delay",1.5f,"easetype",iTween.EaseType.easeOutBack,"islocal",true));

		iTween.ScaleFrom(playbtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0.5f,"delay",1f,"easetype",iTween.EaseType.easeOutBack,"islocal",true));
		iTween.ScaleFrom(settingsbtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0.5f,"delay",2f,"easetype",iTween.EaseType.easeOutBack,"islocal",true));
		iTween.ScaleFrom(storebtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0.5f,"delay",1.5f,"easetype",iTween.EaseType.easeOutBack,"islocal",true));

        // The icons rise from below one by one, 0.2 s apart, starting at 1.4 s.
        iTween.MoveFrom(other_gameIcons1.gameObject, iTween.Hash("y", -800, "time", 1, "delay", 1.4f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveFrom(other_gameIcons2.gameObject, iTween.Hash("y", -800, "time", 1, "delay", 1.6f, "islocal", true, "easetype", iTween.EaseType.easeOutBack)); 
        iTween.MoveFrom(other_gameIcons3.gameObject, iTween.Hash("y", -800, "time", 1, "delay", 1.8f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveFrom(other_gameIcons4.gameObject, iTween.Hash("y", -800, "time", 1, "delay", 2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveFrom(other_gameIcons5.gameObject, iTween.Hash("y", -900, "time", 1, "delay", 2.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		// callad fires at 2.5 s, after the increment below, and showads follows 1 s later.
		Invoke("callad",2.5f);
		isitfirsttime+=1;
		Invoke("playtitle",2);
		Invoke("PlayBtnAnim",2);
		
	}
	void callad()

	{
		
		if(GirlGameConfigs.mee&&isitfirsttime>0)
		{
			
			Invoke("showads",1);
			
		}
		
	}
	public void clicked_play()
	{if (!BribeviaMoreGames.mee.IsExitShowing) {
			
			Application.LoadLevel("Game");
			
		}
		
	}
	
	public void clicked_settings()
	{if (!BribeviaMoreGames.mee.IsExitShowing) {
		
			Application.LoadLevel("Settings");
			
		}
		
	}
	
	public void clicked_store()
	{if (!BribeviaMoreGames.mee.IsExitShowing) {
			
			Application.LoadLevel("Store");
		}
	}
	
	
	
	void playtitle()
	{
		title.GetComponent<Animator>().enabled=true;
		
	}
	void playtitle2()
	{
		
		Invoke("playtitle",1.3f);
		
		
		iTween.MoveTo(title,iTween.Hash("y",24f,"time",1.5f,"delay",0,"easetype",iTween.EaseType.easeOutBack,"islocal",true));
		
	}
	
	void PlayBtnAnim()
	
	{
		
		// The Animator is enabled only if the play button is active in the hierarchy at that
		// moment.
		if(playbtn.activeInHierarchy)
			
		{
			
			playbtn.GetComponent<Animator>().enabled=true;
			
		}
		
	}
	
}
