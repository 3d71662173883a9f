using UnityEngine;

// Shows one of the Game screen's backgrounds, picked at random.
public class ChangeBG : MonoBehaviour
{
	public static ChangeBG instance;
	public GameObject[] backgrounds;

	void Awake ()
	{
		instance = this;
	}

	public void changebgnow ()
	{
		int pick = Random.Range (0, backgrounds.Length);
		for (int i = 0; i < backgrounds.Length; i++)
			backgrounds [i].SetActive (i == pick);
	}
}
