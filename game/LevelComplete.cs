/*
 * Shows the level-complete screen: Awake hides the congratulations board and five icons, animatelc
 * pops in the next and camera buttons and later the board, nextgo returns to the menu, and
 * TakePhoto hides the UI before a capture. Timing is chained through Invoke, so the delays below
 * count from the animatelc call.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {

	public Camera partical_camera;
	public GameObject cong_board;
	public GameObject nextbtn;
	public GameObject camerabtn;
	public GameObject falling_stars;
	public GameObject canvas_lc;
	public GameObject other_gameIcons1;
	public GameObject other_gameIcons2;
	public GameObject other_gameIcons3;
	public GameObject other_gameIcons4;
	public GameObject other_gameIcons5;

	public static LevelComplete instance;


	void Awake()
	{ 
		instance=this;
		cong_board.gameObject.SetActive(false);
        other_gameIcons1.SetActive(false);
        other_gameIcons2.SetActive(false);
        other_gameIcons3.SetActive(false);
        other_gameIcons4.SetActive(false);
        other_gameIcons5.SetActive(false);
		GirlGameConfigs.mee.showRotationAds (1, AdsPageType.BlankPage, false); //Ads
	}
    void icon1()
    {
        other_gameIcons1.SetActive(true);
    }
    void icon2()
    {
        other_gameIcons2.SetActive(true);
    }
    void icon3()
    {
        other_gameIcons3.SetActive(true);
    }
    void icon4()
    {
        other_gameIcons4.SetActive(true);
    }
    void icon5()
    {
        other_gameIcons5.SetActive(true);
    }
	public void animatelc()
	{
		canvas_lc.gameObject.SetActive(true);
		partical_camera.gameObject.SetActive(true);
		
		nextbtn.gameObject.SetActive(true);
		camerabtn.gameObject.SetActive(true);
		
		// The next button pops in at 2.4 s and the camera button at 3 s, both scaling up from 0.01
		// with an overshoot.
		iTween.ScaleFrom(nextbtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0.7f,"delay",2.4f,"islocal",true,"easetype",iTween.EaseType.easeOutBack));
		iTween.ScaleFrom(camerabtn.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0.7f,"delay",3,"islocal",true,"easetype",iTween.EaseType.easeOutBack));

		// The board appears at 4 s, after both buttons are in place.
		Invoke("efffun",4);
		
	}
	
	void closecong()
	{
		cong_board.SetActive(false);
		
	}
	
	void efffun ()
	
	{
		
		cong_board.gameObject.SetActive(true);
		// Counting from efffun, the board pops in over 0.5 s, punches from 1.5 s and shrinks from
		// 2.3 s, and then closecong hides it at 2.5 s.
		iTween.ScaleFrom(cong_board.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0.5f,"islocal",true,"easetype",iTween.EaseType.easeOutBack));
		
		iTween.PunchScale(cong_board.gameObject,iTween.Hash("x",0.3f,"y",0.3f,"time",1.5f,"delay",1.5,"islocal",true,"easetype",iTween.EaseType.easeInBack));
		
		iTween.ScaleTo(cong_board.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"time",0.5f,"delay",2.3f,"islocal",true,"easetype",iTween.EaseType.easeOutBack));
		
		Invoke("closecong",2.5f);
		
	}
	
	/// <summary>
	/// Ignored while IsExitShowing is true, so taps behind the exit prompt do not change the scene.
	/// </summary>
	public void nextgo()
	{if (!BribeviaMoreGames.mee.IsExitShowing) {
		
			canvas_lc.gameObject.SetActive(false);
			
			nextbtn.gameObject.SetActive(false);
			camerabtn.gameObject.SetActive(false);
			
			cong_board.gameObject.SetActive(false);
			
			Application.LoadLevel("Menu");
		}
	}
	
	public void afterphoto()
	{
		
		GameController.instance.char_obj.SetActive(false);
		
	}
	
	public void TakePhoto()
	{
		// Uses the same exit guard as nextgo, and hides the canvas, board, buttons and falling
		// stars first.
		if (!BribeviaMoreGames.mee.IsExitShowing) {
			if (SoundManager.Instance) {SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [4],1f);}
			canvas_lc.gameObject.SetActive(false);
			
			cong_board.gameObject.SetActive(false);
			
			nextbtn.gameObject.SetActive(false);
			camerabtn.gameObject.SetActive(false);
			
			falling_stars.SetActive(false);
			
			// The 0.3 s delay lets frames render without the hidden UI before capturephoto runs.
			Invoke("takepic",0.3f);
		}
		
	}
	
	void takepic()

	
	{
		
		
		capture.instance.capturephoto();
		canvas_lc.gameObject.SetActive(false);
		
	}
}
