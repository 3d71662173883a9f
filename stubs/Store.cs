// Plain stand-in for the "Store" scene, the billing service, which this source does not hold: every
// purchase answers unpaid, so nothing is unlocked. Its home button goes back to "Menu".
using UnityEngine;

public class Store : MonoBehaviour
{
	public void clicked_buy ()
	{
		Debug.Log ("store: purchase not paid; nothing is unlocked");
	}

	public void clicked_home ()
	{
		Application.LoadLevel ("Menu");
	}
}
