// The scenes, built as Unity would load them: the objects that each script's fields point at, named
// after those fields, and the buttons wired as the scene wires them. Art is blank placeholder sprites.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	// Categories in the order of the "AllObjs" strings, with as many items as each string has places.
	static readonly string[] parts = { "hair", "eyebrows", "eyelashes", "eyes", "earrings", "necklace", "dress", "lipstick" };
	static readonly int[] places = { 10, 4, 2, 5, 10, 10, 10, 10 };
	static readonly bool[] coloured = { true, false, true, true, false, false, true, true };
	static readonly float[] heights = { 1.6f, 1.2f, 1.05f, 1f, 0.8f, 0.2f, -1f, 0.6f };

	public static void Register ()
	{
		Engine.scenes ["Menu"] = MenuScene;
		Engine.scenes ["Settings"] = SettingsScene;
		Engine.scenes ["Game"] = GameScene;
		Engine.scenes ["Store"] = StoreScene;
	}

	static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	static GameObject Art (string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = Obj (name, parent, x, y);
		go.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = name };
		return go;
	}

	static GameObject Ui (string name, GameObject parent, float x = 0, float y = 0)
	{
		GameObject go = Obj (name, parent, x, y);
		go.AddComponent<Image> ().sprite = new Sprite { name = name };
		return go;
	}

	static GameObject Btn (string name, GameObject parent, float x, float y, Action onClick)
	{
		GameObject go = Ui (name, parent, x, y);
		go.AddComponent<Button> ().onClick.AddListener (onClick);
		go.AddComponent<OnbtnDown> ();
		return go;
	}

	static GameObject NewCanvas (string name, float planeDistance = 100)
	{
		GameObject go = Obj (name);
		go.AddComponent<Canvas> ().planeDistance = planeDistance;
		return go;
	}

	static GameObject Animated (GameObject go, bool enabled)
	{
		go.AddComponent<Animator> ().enabled = enabled;
		return go;
	}

	static void MenuScene ()
	{
		Menupage page = Obj ("Menupage").AddComponent<Menupage> ();
		GameObject canvas = NewCanvas ("menu_canvas");
		page.bg = Ui ("bg", canvas);
		page.charimg = Ui ("charimg", canvas, -300, -40);
		page.title = Animated (Ui ("title", canvas, 0, 260), false);
		page.playbtn = Animated (Btn ("playbtn", canvas, 250, -60, page.clicked_play), false);
		page.settingsbtn = Btn ("settingsbtn", canvas, 150, -250, page.clicked_settings);
		page.storebtn = Btn ("storebtn", canvas, 350, -250, page.clicked_store);
		page.other_gameIcons1 = Ui ("other_gameIcons1", canvas, -400, -330);
		page.other_gameIcons2 = Ui ("other_gameIcons2", canvas, -200, -330);
		page.other_gameIcons3 = Ui ("other_gameIcons3", canvas, 0, -330);
		page.other_gameIcons4 = Ui ("other_gameIcons4", canvas, 200, -330);
		page.other_gameIcons5 = Ui ("other_gameIcons5", canvas, 400, -330);
	}

	static void SettingsScene ()
	{
		Settings settings = Obj ("Settings").AddComponent<Settings> ();
		GameObject canvas = NewCanvas ("settings_canvas");
		settings.bg = Ui ("bg", canvas);
		settings.setting_board = Ui ("setting_board", canvas);
		settings.homebtn = Btn ("homebtn", canvas, -500, 300, settings.clicked_home);
		settings.soundbtn = Btn ("soundbtn", settings.setting_board, 0, 0, settings.clicked_soundbtn);
		settings.soundon = new Sprite { name = "sound_on" };
		settings.soundoff = new Sprite { name = "sound_off" };
	}

	// The billing stand-in's screen.
	static void StoreScene ()
	{
		Store store = Obj ("Store").AddComponent<Store> ();
		GameObject canvas = NewCanvas ("store_canvas");
		Ui ("bg", canvas);
		Btn ("buybtn", canvas, 0, 0, store.clicked_buy);
		Btn ("homebtn", canvas, -500, 300, store.clicked_home);
	}

	// Objects wake in the order they are made: ChangeBG and the animations before GameController, and
	// LevelComplete after it, so that it wakes when GameController first shows it.
	static void GameScene ()
	{
		GameObject maincam = Obj ("maincam");
		maincam.AddComponent<Camera> ().orthographicSize = 3.6f;
		ChangeBG bg = Obj ("bg").AddComponent<ChangeBG> ();
		bg.backgrounds = new [] { Art ("bg0", bg.gameObject), Art ("bg1", bg.gameObject), Art ("bg2", bg.gameObject) };
		EyelashAnim eyelashes = Animated (Art ("anim_eyelashes", null, 0, 1.05f), true).AddComponent<EyelashAnim> ();
		eyelashes.anim_eyelashes = eyelashes.gameObject;
		eyelashes.GetComponent<Animator> ().AddClip ("starlashes", 2, "animdone");
		LipstickAnim lipstick = Animated (Art ("anim_lipstick", null, 0, 0.6f), true).AddComponent<LipstickAnim> ();
		lipstick.anim_lipstick = lipstick.gameObject;
		lipstick.GetComponent<Animator> ().AddClip ("startlipstick", 0.6f, "animdonelipstick");
		Presentationtweens tweens = Obj ("Presentationtweens").AddComponent<Presentationtweens> ();
		Changesubbuttons subs = Obj ("Changesubbuttons").AddComponent<Changesubbuttons> ();
		ObjectChangeController changer = Obj ("ObjectChangeController").AddComponent<ObjectChangeController> ();
		capture photo = Obj ("capture").AddComponent<capture> ();
		GameController game = Obj ("GameController").AddComponent<GameController> ();
		LevelComplete complete = Obj ("levelcomplete_go").AddComponent<LevelComplete> ();

		// The character: each category holds its items, of which the first is worn.
		GameObject character = game.char_obj = Art ("char_obj");
		Transform[] part = new Transform[parts.Length];
		tweens.myDat = new Presentationtweens.ItemsData[parts.Length];
		for (int i = 0; i < parts.Length; i++) {
			part [i] = Obj (parts [i], character, 0, heights [i]).transform;
			tweens.myDat [i] = new Presentationtweens.ItemsData { obj_prese = new GameObject[places [i]] };
			for (int j = 0; j < places [i]; j++) {
				GameObject item = tweens.myDat [i].obj_prese [j] = Art (parts [i] + j, part [i].gameObject);
				item.transform.localScale = new Vector3 (0.25f, 0.25f, 1);
				item.SetActive (j == 0);
			}
		}
		(tweens.hair, tweens.eyebrows, tweens.eyelashes, tweens.eyes, tweens.earrings, tweens.necklace, tweens.dress, tweens.lipstick) =
			(part [0], part [1], part [2], part [3], part [4], part [5], part [6], part [7]);
		changer.objs = new [] { Art ("accessory0", character, 1, -0.5f), Art ("accessory1", character, 1, -0.5f), Art ("accessory2", character, 1, -0.5f) };

		// The styling buttons: a category button each, and an item button each, three levels under the canvas.
		GameObject buttons = game.game_btns = tweens.Game_buttons = NewCanvas ("game_btns");
		game.mainbtns_group = Obj ("mainbtns_group", buttons, -560, 0);
		game.sub_group = Obj ("sub_group", buttons, 300, 0);
		tweens.GO_pos = new Transform[parts.Length];
		for (int i = 0; i < parts.Length; i++) {
			int category = i;
			Btn ("mainbtn" + i, game.mainbtns_group, 0, 280 - 80 * i, () => tweens.camzoomin (category));
			GameObject panel = Obj ("items" + i, game.sub_group, 0, 280 - 80 * i);
			for (int j = 0; j < places [i]; j++) {
				int objno = j;
				Transform btn = null;
				btn = Btn ("item" + i + "_" + j, panel, 60 * j, 0, () => subs.clicked_item (btn, category, objno, coloured [category])).transform;
			}
			tweens.GO_pos [i] = Obj ("GO_pos" + i, buttons, 0, heights [i] * 100).transform;
		}
		game.donebtn = Btn ("donebtn", buttons, 560, -300, game.GameCompleted);

		// The colour box: hidden until an item with colours is put on.
		GameObject sliders = tweens.slider_box = NewCanvas ("slider_box", 50);
		GameObject colorslider = game.colorslider = Obj ("colorslider", sliders, -300, -300);
		ColorChanger colors = colorslider.AddComponent<ColorChanger> ();
		colors.hue_slider = NewSlider ("hue_slider", colorslider, 0, colors);
		colors.saturation_slider = NewSlider ("saturation_slider", colorslider, -30, colors);
		colors.bright_slider = NewSlider ("bright_slider", colorslider, -60, colors);
		colors.alpha_slider = NewSlider ("alpha_slider", colorslider, -90, colors);
		Btn ("resetbtn", colorslider, 200, 0, colors.resetfun);
		Btn ("changebtn", colorslider, 200, -60, changer.changeObject);
		colorslider.SetActive (false);

		game.effect_obj = tweens.effect_obj = Obj ("effect_obj");
		game.eff1 = tweens.eff1 = Art ("eff1", game.effect_obj);
		game.blackimg = Ui ("blackimg", null);
		game.blackimg.GetComponent<Image> ().color = new Color (0, 0, 0, 1);
		tweens.textimg1 = Art ("textimg1");
		tweens.textimg2 = Art ("textimg2");
		tweens.textimg3 = Art ("textimg3");
		tweens.maincam = maincam;
		game.anim_eyelashes = eyelashes.gameObject;
		game.anim_lipstick = lipstick.gameObject;
		game.levelcomplete_go = complete.gameObject;

		// Level complete: its board and buttons, and the photo's frame.
		complete.partical_camera = Obj ("partical_camera", complete.gameObject).AddComponent<Camera> ();
		complete.falling_stars = Art ("falling_stars", complete.gameObject);
		GameObject lc = complete.canvas_lc = Obj ("canvas_lc", complete.gameObject);
		lc.AddComponent<Canvas> ();
		complete.cong_board = Ui ("cong_board", lc, 0, 100);
		complete.nextbtn = Btn ("nextbtn", lc, 150, -250, complete.nextgo);
		complete.camerabtn = Btn ("camerabtn", lc, -150, -250, complete.TakePhoto);
		complete.other_gameIcons1 = Ui ("other_gameIcons1", lc, -400, -330);
		complete.other_gameIcons2 = Ui ("other_gameIcons2", lc, -200, -330);
		complete.other_gameIcons3 = Ui ("other_gameIcons3", lc, 0, -330);
		complete.other_gameIcons4 = Ui ("other_gameIcons4", lc, 200, -330);
		complete.other_gameIcons5 = Ui ("other_gameIcons5", lc, 400, -330);
		GameObject frame = photo.photo_frame = Ui ("photo_frame", photo.gameObject);
		Ui ("photo", frame);
		Ui ("sharebtn", frame, -100, -250).AddComponent<OnMouseClick> ();
		Ui ("closebtn", frame, 100, -250).AddComponent<OnMouseClick> ();
		frame.SetActive (false);
	}

	static Slider NewSlider (string name, GameObject parent, float y, ColorChanger colors)
	{
		Slider slider = Obj (name, parent, 0, y).AddComponent<Slider> ();
		slider.onValueChanged.AddListener (value => colors.colorUpdate ());
		return slider;
	}
}
