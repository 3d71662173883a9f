/*
 * Plays the presentation effects that follow applying a makeover item: camera zoom, a flying
 * sprite copy, star effects, sounds and occasional pop-up text images. camzoomin snapshots the
 * current canvas plane distances, camera size and camera height, then tweens each with iTween
 * ValueTo, whose onupdate callbacks are the four small setter methods; resetCameraSize stops those
 * tweens and snaps to fixed values. animEffect2 stores the item and object indices in fields, and
 * the delayed Invoke callbacks playSound, animEffect and inv read those fields later, so a second
 * call before they fire changes what they act on. The animtextimg flag blocks a new text image
 * until textimageOff runs again.
 */
using UnityEngine;
using System;

public class Presentationtweens : MonoBehaviour
{
	/// <summary>
	/// Feature anchors where animEffect places stars; item numbers 0 to 7 select hair, eyebrows,
	/// eyelashes, eyes, earrings, necklace, dress and lipstick in that order.
	/// </summary>
	public Transform hair, eyebrows, eyelashes, eyes, earrings, necklace, dress, lipstick;
	public GameObject maincam;

	public GameObject eff1;
	public GameObject effect_obj, Game_buttons, slider_box;
	public GameObject textimg1, textimg2, textimg3;
	/// <summary>
	/// Indexed by item number; animEffect2 reparents the slot and uses its local position as the
	/// flying image's target.
	/// </summary>
	public Transform[] GO_pos;
	/// <summary>
	/// Written by animEffect2 and read by the Invoke callbacks that fire later.
	/// </summary>
	int _loc_itemnum, _loc_objno;

	int rnum;

	/// <summary>
	/// Assigned in Awake, so other scripts reach the most recently awakened component through it.
	/// </summary>
	public static Presentationtweens instance;

	/// <summary>
	/// myDat[itemNum].obj_prese[objno] supplies the sprite and scale for item effects; both indices
	/// must be in range.
	/// </summary>
	public ItemsData[] myDat;

	/// <summary>
	/// Start values captured by camzoomin and used as the "from" of each tween.
	/// </summary>
	float _planeDist, _camsize, _cam_Ypos;
	float _colorSlider;

	[System.Serializable]
	public class ItemsData
	{
		public GameObject[] obj_prese;
	}

	void Awake ()
	{
		instance = this;
		// Hides the text images and arms animtextimg, so textimg1 to textimg3 must be assigned
		// before Awake.
		textimageOff ();
	}

	/// <summary>
	/// iTween calls these setters through the names given in "onupdate", so renaming one means
	/// updating the strings in camzoomin.
	/// </summary>
	void setbuttons (float val)
	{
		Game_buttons.GetComponent<Canvas> ().planeDistance = val;
	}
	
	void setcolorSlider (float val)
	{
		slider_box.GetComponent<Canvas> ().planeDistance = val;
	}

	void changezoom (float val)
	{
		maincam.GetComponent<Camera> ().orthographicSize = val;
	}

	void changeheight (float val)
	{
		// Only y changes; x and z are copied from the current position.
		maincam.transform.position = new Vector3 (maincam.transform.position.x, val, maincam.transform.position.z);
	}

	/// <summary>
	/// Item 6 tweens to camera size 6 and height -1.5 with plane distances 160 and 80; items 1, 2
	/// and 3 go to size 2.75, height 0; any other item goes to size 3, height 0.6 with 80 and 50,
	/// all over 1.5 seconds.
	/// </summary>
	public void camzoomin (int itemnum)
	{
		_planeDist = Game_buttons.GetComponent<Canvas> ().planeDistance;
		_camsize = maincam.GetComponent<Camera> ().orthographicSize;
		_cam_Ypos = maincam.transform.position.y;
		_colorSlider = slider_box.GetComponent<Canvas> ().planeDistance;
		if (itemnum == 6) {
			iTween.ValueTo (gameObject, iTween.Hash ("from", _colorSlider, "to", 80f, "time", 1.5f, "onupdate", "setcolorSlider", "easetype", iTween.EaseType.easeInOutQuad));
			iTween.ValueTo (gameObject, iTween.Hash ("from", _planeDist, "to", 160f, "time", 1.5f, "onupdate", "setbuttons", "easetype", iTween.EaseType.easeInOutQuad));
			iTween.ValueTo (gameObject, iTween.Hash ("from", _camsize, "to", 6f, "time", 1.5f, "onupdate", "changezoom", "easetype", iTween.EaseType.easeInOutQuad));
			iTween.ValueTo (gameObject, iTween.Hash ("from", _cam_Ypos, "to", -1.5f, "time", 1.5f, "onupdate", "changeheight", "easetype", iTween.EaseType.easeInOutQuad));
		} else if (itemnum == 1 || itemnum == 2 || itemnum == 3) {
			iTween.ValueTo (gameObject, iTween.Hash ("from", _colorSlider, "to", 50, "time", 1.5f, "onupdate", "setcolorSlider", "easetype", iTween.EaseType.easeInOutQuad));
			iTween.ValueTo (gameObject, iTween.Hash ("from", _planeDist, "to", 80, "time", 1.5f, "onupdate", "setbuttons", "easetype", iTween.EaseType.easeInOutQuad));
			iTween.ValueTo (gameObject, iTween.Hash ("from", _camsize, "to", 2.75f, "time", 1.5f, "onupdate", "changezoom", "easetype", iTween.EaseType.easeInOutQuad));
			iTween.ValueTo (gameObject, iTween.Hash ("from", _cam_Ypos, "to", 0f, "time", 1.5f, "onupdate", "changeheight", "easetype", iTween.EaseType.easeInOutQuad));

		} else {
			iTween.ValueTo (gameObject, iTween.Hash ("from", _colorSlider, "to", 50, "time", 1.5f, "onupdate", "setcolorSlider", "easetype", iTween.EaseType.easeInOutQuad));
			iTween.ValueTo (gameObject, iTween.Hash ("from", _planeDist, "to", 80, "time", 1.5f, "onupdate", "setbuttons", "easetype", iTween.EaseType.easeInOutQuad));
			iTween.ValueTo (gameObject, iTween.Hash ("from", _camsize, "to", 3f, "time", 1.5f, "onupdate", "changezoom", "easetype", iTween.EaseType.easeInOutQuad));
			iTween.ValueTo (gameObject, iTween.Hash ("from", _cam_Ypos, "to", 0.6f, "time", 1.5f, "onupdate", "changeheight", "easetype", iTween.EaseType.easeInOutQuad));
		}
	}

	public void resetCameraSize ()
	{
		// Stopping first keeps running ValueTo tweens from overwriting the snapped values on their
		// next update.
		iTween.Stop (gameObject);
		Game_buttons.GetComponent<Canvas> ().planeDistance = 100;
		slider_box.GetComponent<Canvas> ().planeDistance = 50;
		maincam.GetComponent<Camera> ().orthographicSize = 3.6f;
		maincam.transform.position = new Vector3 (maincam.transform.position.x, 0, maincam.transform.position.z);
	}

	/// <summary>
	/// Item 2 runs the star effect at 1.9s and sound at 2s; item 7 uses 0.5s and 0.6s and copies
	/// the chosen sprite to the lipstick animation; every other item spawns a flying copy and gets
	/// its sound from inv at 0.6s.
	/// </summary>
	public void animEffect2 (Transform _obj, int itemNum, GameObject charobj, int objno)
	{
		_loc_itemnum = itemNum;
		_loc_objno = objno;
		
		if (itemNum == 2) {
			
			Invoke ("playSound", 2);
			Invoke ("animEffect", 1.9f);
		} else if (itemNum == 7) {

			Invoke ("playSound", 0.6f);
			Invoke ("animEffect", 0.5f);

			LipstickAnim.instance.anim_lipstick.gameObject.GetComponent<SpriteRenderer> ().sprite = myDat [itemNum].obj_prese [objno].
				GetComponent<SpriteRenderer> ().sprite;
		} else {
			
			Invoke ("animEffect", 0.5f);

			GameObject _animImg = new GameObject ();
			_animImg.name = "animimg";
			// Parenting to _obj first makes the local position (0,0,-10) relative to _obj; Unity
			// keeps world position when the parent then changes to _obj's great-grandparent, so
			// _obj needs three ancestor levels.
			_animImg.transform.parent = _obj.transform;
			_animImg.transform.localPosition = new Vector3 (0, 0, -10);
			_animImg.transform.parent = _obj.parent.parent.parent;
			_animImg.AddComponent<SpriteRenderer> ();
			_animImg.GetComponent<SpriteRenderer> ().sprite = 
				myDat [itemNum].obj_prese [objno].
					GetComponent<SpriteRenderer> ().sprite;

			// The source scale is multiplied by 100, e.g. 0.2 becomes 20.
			_animImg.transform.localScale = myDat [itemNum].obj_prese [objno].transform.localScale * 100;
			// SelfDestroy removes the copy 1.5 seconds after its Start.
			_animImg.AddComponent<SelfDestroy> ();

			// Sharing the copy's parent puts the slot's localPosition in the same space as the
			// local MoveTo target below.
			GO_pos [itemNum].gameObject.transform.parent = _animImg.transform.parent;
			iTween.MoveTo (_animImg, iTween.Hash ("x", GO_pos [itemNum].localPosition.x, "y", GO_pos [itemNum].localPosition.y,
		                                      "z", -30, "time", 0.5, "delay", 0.01, "islocal", true, "easetype", iTween.EaseType.easeOutSine));
			// Sequence: move for 0.5s, grow to 26 from 0.1s, fade out from 0.3s over 0.2s, shrink
			// to 0.3 from 1.5s.
			iTween.ScaleTo (_animImg, iTween.Hash ("x", 26, "y", 26, "z", 1.3, "time", 0.5, "delay", 0.1, "islocal", true));
			iTween.FadeTo (_animImg.gameObject, iTween.Hash ("alpha", 0, "time", 0.2, "delay", 0.3, "islocal", true));
		
			iTween.ScaleTo (_animImg, iTween.Hash ("x", 0.3, "y", 0.3, "z", 0.3, "time", 0.5, "delay", 1.5, "islocal", true));
			// Punches the applied item itself, not the copy.
			iTween.PunchScale (_obj.gameObject, iTween.Hash ("x", 0.5, "y", 0.5, "time", 0.5, "islocal", true));

			Invoke ("inv", 0.6f);
		}
	}

	void playSound ()
	{
		// Does nothing without a SoundManager; item numbers outside 0 to 7 match no case and play
		// nothing.
		if (SoundManager.Instance) {
			switch (_loc_itemnum) {
			case 0:
				SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [9], 1);
				break;
			case 1:
				SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [13], 1);
				break;
			case 2:
				SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [8], 1);
				break;
			case 3:
				SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [7], 1);
				break;
			case 4:
				SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [6], 1);
				break;
			case 5:
				SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [12], 1);
				break;
			case 6:
				SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [5], 1);
				break;
			case 7:
				SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [11], 1);
				break;
			}
		}
	}

	void inv ()
	{
		// Runs 0.6s after animEffect2 for the items that spawn a flying copy, giving both the
		// sound and the texture assignment.
		playSound ();
		Changesubbuttons.instance.Assigntxturenow ();
	}

	void textimageOff ()
	{
		// Re-arms the text image so the next item-6 effect can show one again.
		animtextimg = true;
		textimg1.SetActive (false);
		textimg1.transform.localScale = new Vector3 (1, 1, 1);
		// Each image goes back to scale 1 and local position (4,1,-5), the end point of the From
		// tweens in textimagefun.
		textimg1.transform.localPosition = new Vector3 (4f, 1f, -5f);
		textimg2.SetActive (false);
		textimg2.transform.localScale = new Vector3 (1, 1, 1);
		textimg2.transform.localPosition = new Vector3 (4f, 1f, -5f);
		textimg3.SetActive (false);
		textimg3.transform.localScale = new Vector3 (1, 1, 1);
		textimg3.transform.localPosition = new Vector3 (4f, 1f, -5f);

	}

	void animEffect ()
	{
		print (_loc_itemnum + "  _loc_itemnum");
		GameObject _star;

		if (_loc_itemnum == 6) {
			if (animtextimg) {
				textimagefun ();
			}
			// Every branch loads "starseffect3_small"; items 2, 3 and 4 add a second star.
			_star = Instantiate (Resources.Load ("starseffect3_small")) as GameObject;
		} else if (_loc_itemnum == 4) {
			_star = Instantiate (Resources.Load ("starseffect3_small")) as GameObject;
			GameObject _star2 = Instantiate (Resources.Load ("starseffect3_small")) as GameObject;
			_star2.transform.parent = effect_obj.transform;
			_star2.transform.localPosition = Vector3.zero;
			// Uses x of the earrings' first child, so earrings needs at least one child.
			_star2.transform.localPosition = new Vector3 (earrings.transform.GetChild (0).transform.position.x, earrings.transform.position.y, _star2.transform.localPosition.z);
			_star2.transform.localScale = Vector3.one;

		} else if (_loc_itemnum == 3 || _loc_itemnum == 2) {
			_star = Instantiate (Resources.Load ("starseffect3_small")) as GameObject;
			GameObject _star2 = Instantiate (Resources.Load ("starseffect3_small")) as GameObject;
			_star2.transform.parent = effect_obj.transform;
			_star2.transform.localPosition = Vector3.zero;
			// Uses x of the eyes' first child, so eyes needs at least one child.
			_star2.transform.localPosition = new Vector3 (eyes.transform.GetChild (0).transform.position.x, eyes.transform.position.y, _star2.transform.localPosition.z);
			_star2.transform.localScale = Vector3.one;

		} else {
			_star = Instantiate (Resources.Load ("starseffect3_small")) as GameObject;
		}
		// Feature world x and y become the star's local position under effect_obj; z stays 0 from
		// the reset.
		_star.transform.parent = effect_obj.transform;
		_star.transform.localPosition = Vector3.zero;
		switch (_loc_itemnum) {
		case 0:
			_star.transform.localPosition = new Vector3 (hair.transform.position.x, hair.transform.position.y, _star.transform.localPosition.z);
			break;
		case 1:	
			_star.transform.localPosition = new Vector3 (eyebrows.transform.position.x, eyebrows.transform.position.y, _star.transform.localPosition.z);
			break;
		case 2:	
			_star.transform.localPosition = new Vector3 (eyelashes.transform.position.x, eyelashes.transform.position.y, _star.transform.localPosition.z);
			break;
		case 3:	
			_star.transform.localPosition = new Vector3 (eyes.transform.position.x, eyes.transform.position.y, _star.transform.localPosition.z);
			break;
		case 4:	
			_star.transform.localPosition = new Vector3 (earrings.transform.position.x, earrings.transform.position.y, _star.transform.localPosition.z);
			break;
		case 5:	
			_star.transform.localPosition = new Vector3 (necklace.transform.position.x, necklace.transform.position.y, _star.transform.localPosition.z);
			break;
		case 6:	
			_star.transform.localPosition = new Vector3 (dress.transform.position.x, dress.transform.position.y, _star.transform.localPosition.z);
			break;
		case 7:	
			_star.transform.localPosition = new Vector3 (lipstick.transform.position.x, lipstick.transform.position.y, _star.transform.localPosition.z);
			break;
		}

		_star.transform.localScale = Vector3.one;

	}

	/// <summary>
	/// Cleared while a text image shows and set again by textimageOff one second later, so item-6
	/// effects in that second show no new text.
	/// </summary>
	bool animtextimg = true;

	void textimagefun ()
	{

		// The integer overload gives 0 to 3; 0, 1 and 2 pick textimg1, textimg2 or textimg3, while
		// 3 shows nothing, so text appears about three times in four.
		rnum = UnityEngine.Random.Range (0, 4);
		if (rnum == 0) {
			if (SoundManager.Instance) {
				SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [14], 1);
			}
			animtextimg = false;
			textimg1.SetActive (true);
			// Rises from local y -0.3 to its reset y of 1 while growing from 0.01.
			iTween.MoveFrom (textimg1, iTween.Hash ("y", -0.3, "time", 0.5, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
			iTween.ScaleFrom (textimg1, iTween.Hash ("x", 0.01, "y", 0.01, "time", 0.5, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		
			Invoke ("textimageOff", 1.0f);
		} else if (rnum == 1) {
			if (SoundManager.Instance) {
				SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [15], 1);
			}
			animtextimg = false;
			textimg2.SetActive (true);
			iTween.MoveFrom (textimg2, iTween.Hash ("y", -0.3, "time", 0.5, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
			iTween.ScaleFrom (textimg2, iTween.Hash ("x", 0.01, "y", 0.01, "time", 0.5, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		
			Invoke ("textimageOff", 1.0f);
		} else if (rnum == 2) {
			// Picks one of two clips at even odds for the third image.
			int i = UnityEngine.Random.Range (0, 2);
			if (i == 0) {
				if (SoundManager.Instance) {
					SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [16], 1);
				}
			} else if (i == 1) {
				if (SoundManager.Instance) {
					SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [17], 1);
				}
			}
			animtextimg = false;
			textimg3.SetActive (true);
			iTween.MoveFrom (textimg3, iTween.Hash ("y", -0.3, "time", 0.5, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
			iTween.ScaleFrom (textimg3, iTween.Hash ("x", 0.01, "y", 0.01, "time", 0.5, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		
			Invoke ("textimageOff", 1.0f);
		}
	}

}

public class SelfDestroy : MonoBehaviour
{
	public float dietime;

	void Start ()
	{
		// Overwritten here, so any value set on dietime before Start is replaced by 1.5 seconds.
		dietime = 1.5f;
		Destroy (gameObject, dietime);
	}
}
