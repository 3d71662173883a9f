using UnityEngine;

// Takes the level-complete photo, shows it in its frame (with the share and close buttons) and shares it.
public class capture : MonoBehaviour
{
	public static capture instance;
	public GameObject photo_frame;
	string path;

	void Awake ()
	{
		instance = this;
	}

	public void capturephoto ()
	{
		path = System.IO.Path.Combine (Application.persistentDataPath, "photo.png");
		Application.CaptureScreenshot (path);
		photo_frame.SetActive (true);
		LevelComplete.instance.afterphoto ();
	}

	public void postimage ()
	{
		Application.OpenURL ("file://" + path);
	}
}
