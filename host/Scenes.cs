// Builds the game's scenes and prefabs from its scripts, wired the way the engine's scenes wire
// them, with blank placeholder art: each sprite or texture is a name only.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	// The prefabs and sprites that the scripts load by name.
	public static void Register()
	{
		for (int n = 1; n <= 30; n++)
		{
			// The loop variable is copied because all iterations of a for loop share one variable,
			// so capturing n directly would make every prefab build Level(31).
			int level = n;
			Resources.RegisterPrefab("Level" + level, () => Level(level));
		}
		Resources.RegisterPrefab("ComingSoon Dialog", ComingSoon);
		Resources.RegisterPrefab("Partical", Sparkle);
		for (int band = 0; band <= 5; band++)
			Resources.Register("bg" + band, Art("bg" + band));
		// Bike part sprites are named by the bike digit and then the part digit, so bike 2 part 3
		// registers "23"; five bikes by seven parts make 35 names, from "01" to "47".
		for (int bike = 0; bike < 5; bike++)
			for (int part = 1; part <= 7; part++)
				Resources.Register("" + bike + part, Art("" + bike + part));
	}

	public static void Build(int scene)
	{
		// Engine.LoadScene passes the index through sceneBuilder; an index other than 0, 1 or 2
		// builds nothing and leaves the scene empty.
		switch (scene)
		{
			case 0: Menu(); break;
			case 1: Race(); break;
			case 2: About(); break;
		}
	}

	static void About()
	{
		GameObject about = Obj("about");
		about.AddComponent<Gui_text>().texture = new Texture { name = "about" };
		Engine.AddRoot(about);
	}

	static void Menu()
	{
		GameObject camera = MainCamera("menu background");
		camera.AddComponent<MainMenu_Script>();
		GameObject ui = Obj("ui");
		var buttons = ui.AddComponent<Button_Script>();
		Sound(ui, "click");
		ui.AddComponent<Show_Ads>();

		GameObject main = Obj("main dialog");
		Label("title", main, "title").gameObject.AddComponent<Gradient>();
		// Each handler is a method group bound to this ui object's Button_Script, so a tap runs
		// that handler on that instance.
		Button("race", main, buttons.raceBtnScript);
		Button("bike", main, buttons.bikeBtnScript);
		Button("rate", main, buttons.rateBtnScript);
		Button("more", main, buttons.moreBtnScript);
		Button("exit", main, buttons.exitBtnScript);
		SoundButton(main);

		GameObject selection = Obj("bike selection");
		var select = selection.AddComponent<Select_Bike_>();
		// These five buttons carry a sprite, so Button places them at y -3; their x runs from
		// -17.9, the camera's starting x, to 14.25.
		select.bike1 = Button("bike1", selection, buttons.bike1BtnScript, -17.9f, "bike1");
		select.bike2 = Button("bike2", selection, buttons.bike2BtnScript, -10.4f, "bike2");
		select.bike3 = Button("bike3", selection, buttons.bike3BtnScript, -2.43f, "bike3");
		select.bike4 = Button("bike4", selection, buttons.bike4BtnScript, 5.54f, "bike4");
		select.bike5 = Button("bike5", selection, buttons.bike5BtnScript, 14.25f, "bike5");
		Button("select", selection, buttons.selectBtnScript);
		Button("back", selection, buttons.backBtnScript);
		// The object is deactivated before it becomes a root, so when Roots adds it its scripts
		// stay off and Select_Bike_ gets no OnEnable until the object is shown.
		selection.SetActive(false);

		GameObject exit = Obj("exit dialog");
		Button("yes", exit, buttons.yesBtnScript);
		Button("no", exit, buttons.noBtnScript);
		exit.SetActive(false);

		// All wiring is done before Roots: an object with no parent counts as active only once it
		// is in Engine.roots, so no script here gets OnEnable before its fields are set.
		buttons.mainDialog = main;
		buttons.bikeSelection = selection;
		buttons.exitDialog = exit;
		Roots(camera, ui, main, selection, exit);
	}

	static void Race()
	{
		GameObject camera = MainCamera("bg0");
		camera.AddComponent<CameraMover>();
		// Child 1 is the snow layer that MainCamera adds after the background at child 0; the
		// layer's children come in the order snow1 to snow4.
		GameObject snow = camera.transform.GetChild(1).gameObject;
		var falling = snow.AddComponent<SnowFalling>();
		falling.snow1 = snow.transform.GetChild(0).gameObject;
		falling.snow2 = snow.transform.GetChild(1).gameObject;
		falling.snow3 = snow.transform.GetChild(2).gameObject;
		falling.snow4 = snow.transform.GetChild(3).gameObject;
		snow.SetActive(false);

		GameObject game = Obj("game");
		var controller = game.AddComponent<Game_Controller>();
		var buttons = game.AddComponent<Button_Script>();
		Sound(game, "click");

		GameObject helpDialog = Obj("help dialog");
		var help = helpDialog.AddComponent<HelpDialog_Script>();
		help.helpDialog = helpDialog;
		Label("help", helpDialog, "ride to the finish and collect the coins");
		Button("play", helpDialog, help.helpBtnScript);

		help.levelSelection = Obj("level selection");
		// Both components sit on one object: the GUIText added here becomes Level_Selection_Text's
		// text.
		help.levelSelection.AddComponent<Level_Selection_Text>().text = help.levelSelection.AddComponent<GUIText>();
		help.levelSelection.SetActive(false);

		controller.levelComp = Obj("level complete");
		var score = controller.levelComp.AddComponent<Update_Level_Score>();
		score.levelText = Label("level", controller.levelComp);
		score.bonusValue = Label("bonus", controller.levelComp);
		score.timeValue = Label("time score", controller.levelComp);
		score.totalValue = Label("total", controller.levelComp);
		score.enableRewad = new Texture { name = "trophy" };
		score.disableReward = new Texture { name = "no trophy" };
		score.trofi1 = Obj("trophy1", controller.levelComp).AddComponent<GUITexture>();
		score.trofi2 = Obj("trophy2", controller.levelComp).AddComponent<GUITexture>();
		score.trofi3 = Obj("trophy3", controller.levelComp).AddComponent<GUITexture>();
		Button("continue", controller.levelComp, buttons.continueBtnScript);
		Button("replay", controller.levelComp, buttons.replayBtnScript);
		Button("menu", controller.levelComp, buttons.menuBtnScript);

		controller.levelFail = Obj("level failed");
		var over = controller.levelFail.AddComponent<Game_Over_Script>();
		over.levelText = Label("level", controller.levelFail);
		over.timeValue = Label("score", controller.levelFail);
		Button("replay", controller.levelFail, buttons.replayBtnScript);
		Button("menu", controller.levelFail, buttons.menuBtnScript);

		controller.pauseDialog = Obj("pause dialog");
		Button("resume", controller.pauseDialog, buttons.resumeBtnScript);
		Button("replay", controller.pauseDialog, buttons.replayBtnScript);
		Button("next", controller.pauseDialog, buttons.nextBtnScript);
		Button("menu", controller.pauseDialog, buttons.menuBtnScript);
		SoundButton(controller.pauseDialog);

		// Of the dialogs, only the help dialog starts shown; the level selection was hidden above.
		foreach (GameObject dialog in new[] { controller.levelComp, controller.levelFail, controller.pauseDialog })
			dialog.SetActive(false);
		// Root order is the order Engine.Shown walks, so it fixes both the printed screen and the
		// order in which each frame's messages reach the scripts, camera first.
		Roots(camera, game, helpDialog, help.levelSelection, controller.levelComp, controller.levelFail, controller.pauseDialog);
	}

	// LevelN: a flat road with a wall behind the start, 13 coins along it, the bike and the HUD.
	static GameObject Level(int n)
	{
		GameObject root = Obj("Level" + n);
		root.AddComponent<Level_Script>().camLimit = 40;
		Sound(root, "idle");
		Sound(root, "ambience");

		GameObject hud = Obj("hud", root);
		var timer = hud.AddComponent<Timer_Script>();
		timer.levelText = Label("level", hud);
		timer.timeText = Label("time", hud);
		// This single label, starting at "00", is handed to every coin's script as its text.
		Text coins = Label("coins", hud, "00");
		GameObject controls = Obj("controls", hud);
		var drive = controls.AddComponent<ControllerScript>();
		Sound(controls, "engine");
		// Holding a pedal calls its press handler; releasing either pedal calls the same stopRace.
		Pedal("forward", controls, drive.farwardBtnScript, drive.stopRace);
		Pedal("back", controls, drive.backwardBtnScript, drive.stopRace);
		GameObject pause = Obj("pause", hud);
		// The pause object gets its own Button_Script, and the tap is bound to that instance's
		// pauseBtnScript.
		pause.AddComponent<HostButton>().click = pause.AddComponent<Button_Script>().pauseBtnScript;
		Sound(pause, "click");

		// The road spans x -30 to 400 and y -5 to -4; neither the road nor the wall is a trigger,
		// so when the two touch each other no OnTriggerEnter2D is sent.
		Box(Obj("road", root, 185, -4.5f, "road"), 430, 1, false).gameObject.tag = "road";
		Box(Obj("wall", root, -20, 0, "wall"), 1, 20, false).gameObject.tag = "road";
		for (int i = 0; i < 13; i++)
		{
			// Coin i sits at x -10 + 4i, so the 13 coins run from -10 to 38 at y -3.5, the same
			// height as the front tire.
			GameObject coin = Obj("coin", root, -10 + 4 * i, -3.5f, "coin");
			Box(coin, 0.5f, 0.5f, true);
			var script = coin.AddComponent<Coin_Script>();
			script.text = coins;
			script.coinPartical = (GameObject)Resources.Load("Partical");
		}

		GameObject bike = Obj("bike", root, -15, -3, "bike");
		bike.AddComponent<Bike_Script>();
		// At local (1.5, -0.5) the tire starts at world (-13.5, -3.5); it meets the first coin
		// once their centres are less than 0.75 apart in x, that is, once the bike passes x
		// -12.25.
		GameObject tire = Obj("front tire", bike, 1.5f, -0.5f, "tire");
		Box(tire, 1, 1, false);
		var frontTire = tire.AddComponent<FrontTire_Script>();
		frontTire.levelDistance = 45;
		frontTire.level = root;
		Sound(tire, "coin");
		Sound(tire, "finish");
		// At world y -4 this 0.2 box overlaps the road's top edge, so it enters the road on the
		// first frame that checks triggers with both objects shown.
		Box(Obj("front collider", bike, 1.5f, -1), 0.2f, 0.2f, true).gameObject.AddComponent<Front_Collider_Script>();

		GameObject rider = Obj("rider", bike, 0, 0.7f);
		Box(rider, 1, 1.4f, true);
		var body = rider.AddComponent<colliderBody_Script>();
		Sound(rider, "crash");
		body.pauseButton = pause;
		// All seven parts sit at the rider's centre with trigger boxes, so they overlap the
		// rider's box and one another and enter on the first frame that checks triggers.
		body.head = Part("head", rider, 0);
		body.chest = Part("chest", rider, 0);
		body.arm = Part("arm", rider, 2);
		body.hand = Part("hand", rider, 1);
		body.body_down = Part("body down", rider, 1);
		body.thai = Part("thigh", rider, 2);
		body.foot = Part("foot", rider, 1);
		return root;
	}

	static GameObject ComingSoon()
	{
		GameObject dialog = Obj("ComingSoon Dialog");
		Label("text", dialog, "More levels coming soon");
		GameObject menu = Button("menu", dialog, null);
		// The button is made with no click because its handler belongs to the Button_Script that
		// is added to that same button afterwards.
		menu.GetComponent<HostButton>().click = menu.AddComponent<Button_Script>().menuBtnScript;
		Sound(menu, "click");
		return dialog;
	}

	static GameObject Sparkle()
	{
		GameObject sparkle = Obj("sparkle", null, 0, 0, "sparkle");
		sparkle.tag = "Partical";
		sparkle.AddComponent<Destory_partical_Script>();
		return sparkle;
	}

	// Tagged MainCamera; child 0 is the background, child 1 a snow layer with four snow sprites.
	static GameObject MainCamera(string background)
	{
		GameObject camera = Obj("Main Camera");
		camera.transform.localPosition = new Vector3(-17.9f, -0.9892097f, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		// The background must be added first and the snow layer second, because Race reaches the
		// snow layer as child 1.
		Obj("background", camera, 0, 0, background);
		GameObject snow = Obj("snow", camera);
		for (int i = 1; i <= 4; i++)
			Obj("snow" + i, snow, 6 * i - 15, 3 * i, "snow");
		return camera;
	}

	static void SoundButton(GameObject parent)
	{
		GameObject button = Button("sound", parent, null);
		var sound = button.AddComponent<Sound_Enable_Disable_Script>();
		// The click goes to the Sound_Enable_Disable_Script on the button itself, which is also
		// given the button's Image and both sprites.
		button.GetComponent<HostButton>().click = sound.soundBtnScript;
		sound.soundImage = button.AddComponent<Image>();
		sound.soundOn = Art("sound on");
		sound.soundOff = Art("sound off");
		Sound(button, "click");
	}

	static Collider2D Part(string name, GameObject rider, int joints)
	{
		GameObject part = Obj(name, rider);
		part.AddComponent<SpriteRenderer>();
		for (int i = 0; i < joints; i++)
			part.AddComponent<HingeJoint2D>();
		return Box(part, 0.2f, 0.2f, true);
	}

	static void Roots(params GameObject[] roots) => Array.ForEach(roots, Engine.AddRoot);

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string sprite = null)
	{
		var go = new GameObject(name);
		// Setting parent calls Engine.Refresh, and the position set next is local to that parent,
		// so (x, y) is an offset from it.
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		if (sprite != null)
			go.AddComponent<SpriteRenderer>().sprite = Art(sprite);
		return go;
	}

	/// <summary>
	/// Each call makes a new Sprite, so two sprites with the same name are still different objects.
	/// </summary>
	static Sprite Art(string name) => new Sprite { name = name };

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Obj(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static GameObject Button(string name, GameObject parent, Action click, float x = 0, string sprite = null)
	{
		// A button with a sprite goes at y -3, and one without a sprite sits at its parent's
		// height.
		GameObject button = Obj(name, parent, x, sprite != null ? -3 : 0, sprite);
		button.AddComponent<HostButton>().click = click;
		return button;
	}

	static void Pedal(string name, GameObject parent, Action press, Action release)
	{
		var pedal = Obj(name, parent).AddComponent<HostButton>();
		pedal.press = press;
		pedal.release = release;
	}

	static AudioSource Sound(GameObject go, string name)
	{
		var source = go.AddComponent<AudioSource>();
		// The name is what Play and Stop record, as in "sound click".
		source.name = name;
		return source;
	}

	static Collider2D Box(GameObject go, float width, float height, bool trigger)
	{
		var box = go.AddComponent<Collider2D>();
		// Width and height are full extents centred on the object: Triggers counts an overlap when
		// twice the centre gap is less than the sum of the sizes on both axes.
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}
}
