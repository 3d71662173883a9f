using UnityEngine;

// Puts the chosen item of a category on the character. Categories, in the order of the "AllObjs" strings:
// 0 hair, 1 eyebrows, 2 eyelashes, 3 eyes, 4 earrings, 5 necklace, 6 dress, 7 lipstick.
public class Changesubbuttons : MonoBehaviour
{
	public static Changesubbuttons instance;
	int _itemnum, _objno;
	bool _colorbox;

	void Awake ()
	{
		instance = this;
	}

	// An item button: a locked item is not put on; eyelashes and lipstick go on at their clip's end.
	public void clicked_item (Transform btn, int itemNum, int objno, bool colorbox)
	{
		if (GameController.instance.isitLocked (itemNum, objno))
			return;
		_itemnum = itemNum;
		_objno = objno;
		_colorbox = colorbox;
		Presentationtweens.instance.animEffect2 (btn, itemNum, GameController.instance.char_obj, objno);
		if (itemNum == 2)
			EyelashAnim.instance.animEyelashes (itemNum, objno, colorbox);
		else if (itemNum == 7)
			LipstickAnim.instance.animlipstick (itemNum, objno, colorbox);
	}

	public void Assigntxturenow ()
	{
		puton (_itemnum, _objno, _colorbox);
	}

	public void gotoEyelashesAnim (int itemNum, int btnno, bool colorbox)
	{
		puton (itemNum, btnno, colorbox);
	}

	public void gotoLipstickAnim (int itemNum, int btnno, bool colorbox)
	{
		puton (itemNum, btnno, colorbox);
	}

	void puton (int itemNum, int objno, bool colorbox)
	{
		GameObject[] items = Presentationtweens.instance.myDat [itemNum].obj_prese;
		for (int i = 0; i < items.Length; i++)
			items [i].SetActive (i == objno);
		if (colorbox) {
			GameController.instance.activeColorSlider ();
			ColorChanger.obj.SetMaterial (items [objno].GetComponent<SpriteRenderer> ().material);
		} else
			GameController.instance.deactiveColorSlider ();
		GameController.instance.donebtnActivate ();
	}
}
