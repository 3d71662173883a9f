// Plain stand-ins for the ad and cross-promotion services, which are not in this source and are not
// rebuilt: no ad is shown, a request is only logged, and the exit view never shows.
using UnityEngine;

public enum AdsPageType { menu, ingame, lc, BlankPage }

public class GirlGameConfigs : MonoBehaviour
{
	public static GirlGameConfigs mee;

	void Awake ()
	{
		mee = this;
		DontDestroyOnLoad (gameObject);
	}

	public void showRotationAds (int count, AdsPageType page, bool force)
	{
		Debug.Log ("ad request: " + page + " (no ads in the stand-in)");
	}
}

public class BribeviaMoreGames : MonoBehaviour
{
	public static BribeviaMoreGames mee;
	public bool IsExitShowing;

	void Awake ()
	{
		mee = this;
		DontDestroyOnLoad (gameObject);
	}
}
