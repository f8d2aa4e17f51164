// The example's scenes: what the engine's editor would hold, built in code with the objects,
// components and inspector values that the game's scripts expect. Plain placeholders, blank where
// the scenes hold art.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
	/// <summary>
	/// The one save, made in Start and kept across scene loads; each scene builder hands it to the
	/// saves fields of its scripts, and Level reads its current_lvl to name objects.
	/// </summary>
	public static Save_score Saves;
	/// <summary>
	/// True only from Start until the first LevelSelection build, so the loading screens and
	/// Analytics are made once.
	/// </summary>
	static bool firstScene;
	/// <summary>
	/// Buttons placed since the last UI call; Button uses it to give each button its own x
	/// position.
	/// </summary>
	static int slot;

	// Registers the scenes and the assets, makes the save, and loads the level selection.
	public static void Start()
	{
		// These numbers are the ones passed to LoadLevel and stored as LoadSceneNumber; scenes 1
		// and 6 are built empty.
		Application.AddLevel(1, "CustomizeMenu", () => { });
		Application.AddLevel(2, "LevelSelection", LevelSelection);
		Application.AddLevel(3, "Area1", () => Level(1));
		Application.AddLevel(6, "Shop", () => { });
		Application.AddLevel(7, "Area2", () => Level(2));
		Application.AddLevel(8, "Area3", () => Level(3));
		Application.AddLevel(9, "Area4", () => Level(4));
		// Prefabs are registered before any scene loads, because Level copies them through
		// Resources in Place.
		Prefabs();
		Saves = new GameObject("Saves").AddComponent<Save_score>();
		// DontDestroyOnLoad keeps the save alive through every later LoadLevel; its Awake restores
		// its ints from PlayerPrefs.
		Object.DontDestroyOnLoad(Saves);
		// Set before the first load so that LevelSelection also builds the loading screens.
		firstScene = true;
		Application.LoadLevel(2);
	}

	static void Prefabs()
	{
		// The spot's own trigger box is 3 by 1 by 5, with two trigger boxes HIT1 and HIT2 at its
		// ends, 1.5 forward and 1.5 back along z.
		GameObject spot = Make("ParkingSpotPrefab", null, 0, 0, 0);
		Box(spot, 3, 1, 5, true);
		Box(Make("HIT1", spot, 0, 0, 1.5f), 1, 2, 1, true);
		Box(Make("HIT2", spot, 0, 0, -1.5f), 1, 2, 1, true);
		Make("Size", spot, 0, 0, 0).AddComponent<MeshRenderer>();
		Resources.Register("ParkingSpotPrefab", spot);
		GameObject coin = Make("CoinPrefab", null, 0, 0, 0);
		Box(Make("PickUpCoin", coin, 0, 0, 0), 1, 1, 1, true);
		Resources.Register("CoinPrefab", coin);
		GameObject trailer = Make("TruckTrailerPrefab", null, 0, 0, 0);
		Box(Make("Trailer_1", trailer, 0, 0, 0), 3, 1, 8, false);
		Box(Make("TrailerBody", trailer, 0, 1, 0), 3, 2, 8, false);
		// Registered under a folder path, so Place must be given "Cars/TruckTrailerPrefab".
		Resources.Register("Cars/TruckTrailerPrefab", trailer);
		foreach (string effect in new[] { "SandDropPrefab", "SandPickupPrefab", "PavingPrefab", "PaintingPrefab" })
			Resources.Register(effect, Make(effect, null, 0, 0, 0));
		Resources.Register("Parking Spot Air", new Material { name = "Parking Spot Air" });
	}

	// Scene 2, where the game starts; the first time it also holds the loading screens, kept
	// across loads.
	public static void LevelSelection()
	{
		// The loading screens, Analytics and LoadMaster are built on the first visit only; later
		// visits build just the menu.
		if (firstScene)
		{
			firstScene = false;
			GameObject master = Make("LoadMaster", null, 0, 0, 0);
			LoadMaster load = master.AddComponent<LoadMaster>();
			load.loadingScreen = Make("LoadingScreen", master, 0, 0, 0);
			load.blackScreen = Make("BlackScreen", master, 0, 0, 0);
			// Both screens start hidden.
			load.loadingScreen.SetActive(false);
			load.blackScreen.SetActive(false);
			master.AddComponent<Analytics>();
		}
		Make("MENU_SETTINGS", null, 0, 0, 0).AddComponent<MenuSettings>().UseTextTutorial = true;
		// UI resets slot, so this scene's buttons count from x = 2.
		GameObject ui = UI();
		Level_selection select = ui.AddComponent<Level_selection>();
		select.saves = Saves;
		// Found by name, so UI must run before this line.
		select.cc = GameObject.Find("UICamera").camera;
		select.ClickSound = new AudioClip { name = "ClickSound" };
		select.LTU1 = Label("LTU1", ui).gameObject;
		select.LTU2 = Label("LTU2", ui).gameObject;
		select.BackgroundPicture = Make("BackgroundPicture", ui, 0, 0, 1).AddComponent<UITexture>().gameObject;
		select.Picture_1 = new Texture2D { name = "Picture_1" };
		select.Picture_2 = new Texture2D { name = "Picture_2" };
		select.Picture_3 = new Texture2D { name = "Picture_3" };
		select.Picture_4 = new Texture2D { name = "Picture_4" };
		Label("MoneyLabel", ui);
		foreach (string name in new[] { "BackButton", "Shop_btn", "more_btn", "Window_1", "Window_2", "Window_3", "Window_4" })
			Button(name, ui);
		// With the seven buttons above on slots 1 to 7, LevelButton_1 takes slot 8 at x = 16 and
		// LevelButton_25 slot 32 at x = 64; each has LVL and SCORE labels and a Lock child.
		for (int i = 1; i <= 25; i++)
		{
			GameObject level = Button("LevelButton_" + i, ui);
			Label("LVL", level);
			Label("SCORE", level);
			Make("Lock", level, 0, 0, 0);
		}
	}

	// Scenes 3, 7, 8 and 9: one layout, each area with its own GAME_SETTINGS. Area 2 has the
	// health bar, and its level 1 starts with the forklift.
	public static void Level(int area)
	{
		GameObject settings = Make("GAME_SETTINGS", null, 0, 0, 0);
		GameSettings game = settings.AddComponent<GameSettings>();
		game.HealthBar = area == 2;
		game.HealthAmmount = 27;
		// Each of the area's 25 levels needs two parks.
		game.TimesToPark = Enumerable.Repeat(2, 25).ToArray();
		// Each level gets three vehicle entries, one more than its two parks; in area 2, level 1
		// gets {3, 0, 0}, so MainCarScript.Awake starts it with Vehicles[3], the forklift.
		game.StartAsVehicle = Enumerable.Range(1, 25).Select(l => new GameSettings.Vehicles { v = area == 2 && l == 1 ? new[] { 3, 0, 0 } : new[] { 0, 0, 0 } }).ToArray();
		ConstructionLevelScript streets = settings.AddComponent<ConstructionLevelScript>();
		streets.saves = Saves;
		// Road_1 to Road_6 stand at x = 10 to 60, z = 60, each with Set_0 to Set_4, and are stored
		// in the ConstructionLevelScript fields of the same names by reflection.
		for (int r = 1; r <= 6; r++)
		{
			GameObject road = Make("Road_" + r, null, r * 10, 0, 60);
			for (int s = 0; s <= 4; s++)
				Make("Set_" + s, road, 0, 0, 0);
			typeof(ConstructionLevelScript).GetField("Road_" + r).SetValue(streets, road);
		}

		GameObject spots = Make("ParkingSpots", null, 0, 0, 0);
		Vector3[] places = { new Vector3(0, 0, -30), new Vector3(20, 0, 0), new Vector3(-20, 0, 20) };
		// 75 spots named parking_spot_<level>_<n>, sharing three places; MainCarScript shows
		// _<TimesParked + 1>, so with TimesParked at 0 the first spot shown is _1 at (20, 0, 0).
		for (int l = 1; l <= 25; l++)
			for (int n = 0; n <= 2; n++)
				Place("ParkingSpotPrefab", "parking_spot_" + l + "_" + n, spots, places[n]);
		// Named after the level being loaded, as MainCarScript.Awake looks it up; its two Coin
		// children become each vehicle's CoinArray.
		GameObject objects = Make("LevelObjects_" + Saves.current_lvl, null, 0, 0, 0);
		Place("CoinPrefab", "Coin", objects, new Vector3(0, 0, 10));
		Place("CoinPrefab", "Coin", objects, new Vector3(0, 0, 30));
		Place("Cars/TruckTrailerPrefab", "TruckTrailer", objects, new Vector3(40, 0, -30));

		GameObject generator = Make("LevelGenerator", null, 0, 0, 0);
		LevelGenerator levels = generator.AddComponent<LevelGenerator>();
		levels.StartCreatingFromLevel = 26;
		levels.TimesToPark = 2;
		levels.CreateLevelObjectsAswell = levels.SecondParkingInsideTruck = levels.thirdParkingForTruck = true;
		// Six CarSpots on a grid: i / 3 * 50 gives x 100 or 150, i % 3 * 50 gives z 0, 50 or 100;
		// for example i = 4 lands at (150, 0, 50).
		for (int i = 0; i < 6; i++)
			Make("CarSpot", generator, 100 + i / 3 * 50, 0, i % 3 * 50).tag = "CarSpot";
		// Four CoinSpots, x 200 or 250 and z 0 or 50.
		for (int i = 0; i < 4; i++)
			Make("CoinSpot", generator, 200 + i / 2 * 50, 0, i % 2 * 50).tag = "CoinSpot";
		foreach (float z in new[] { 0f, 200f, 500f })
			Make("TruckSpot", generator, 300, 0, z).tag = "TruckSpot";

		GameObject car = Make("Car", null, 0, 0, 0);
		MainCarScript main = car.AddComponent<MainCarScript>();
		main.saves = Saves;
		// Vehicles 0 to 3, one per CarMode; MainCarScript.Awake reads saves, Vehicles,
		// GAME_SETTINGS, ParkingSpots and the Coin children, so these must exist when it wakes.
		main.Vehicles = Enumerable.Range(0, 4).Select(mode => Vehicle(mode, car)).ToArray();

		// The crate stands at y 0.5; its 1-unit box is recentred on that point, so it spans y 0 to
		// 1 instead of 0.5 to 1.5.
		GameObject crate = Make("PlayerCrate", null, 10, 0.5f, -30);
		Box(crate, 1, 1, 1, false).center = Vector3.zero;
		crate.AddComponent<Rigidbody>();
		crate.AddComponent<ParkingObjectScript>();
		for (int i = 1; i <= 5; i++)
			Make("BoxHolder_" + i, crate, 0, 0, 0);
		crate.AddComponent<ForkLiftRandomPackage>();
		Box(Make("AI_Car", null, -10, 0, -30), 2, 1.5f, 4, false).gameObject.AddComponent<CarAI_Basic>();
		Box(Make("Barrier", null, 0, 0, -50), 4, 2, 1, false);
		Make("Arrow", null, 0, 5, -30).AddComponent<DirectionalArrow>();
		GameObject finish = Make("FinishSpot", null, -20, 0, 40);
		// Alpha 0.1, which Host's show command reports for the finish spot.
		finish.AddComponent<MeshRenderer>().material = new Material { color = new Color(1, 1, 1, 0.1f) };
		finish.AddComponent<FinishSpotFader>();
		GameObject view = Make("Main Camera", null, 0, 10, -45);
		view.tag = "MainCamera";
		view.AddComponent<Camera>();
		// The grayscale effect starts off.
		view.AddComponent<GrayscaleEffect>().enabled = false;
		Make("FlareCamera", null, 0, 10, -45).AddComponent<Camera>();
		Make("GoogleGamesManager", null, 0, 0, 0);

		GameObject ui = UI();
		HUD_CameraScript hud = ui.AddComponent<HUD_CameraScript>();
		hud.saves = Saves;
		// Each public AudioClip field gets a clip with the field's own name, and each AudioSource
		// field gets its own source on UI Root, so fields added later are filled too.
		foreach (FieldInfo f in typeof(HUD_CameraScript).GetFields())
		{
			if (f.FieldType == typeof(AudioClip))
				f.SetValue(hud, new AudioClip { name = f.Name });
			else if (f.FieldType == typeof(AudioSource))
				f.SetValue(hud, ui.AddComponent<AudioSource>());
		}
		ui.AddComponent<level_complete>().saves = Saves;
		PauseMenuScript pause = ui.AddComponent<PauseMenuScript>();
		// Off until HUD_CameraScript enables it on a tap of Pause_btn.
		pause.enabled = false;
		pause.saves = Saves;
		// After UI's reset these take slots 1 and 2, x = 2 and 4; HUD_CameraScript finds them by
		// these names.
		Button("Pause_btn", ui);
		Button("FlashBack_btn", ui);
		Label("TimeLabel", ui);
		Label("HealthText", ui);
		Label("CollectedStarsLabel", ui);
		Make("HealthBar", ui, 0, 0, 0).AddComponent<UITexture>().width = 300;
		// Host's slide command writes this slider's value.
		Make("NGUISlider", ui, 0, 0, 0).AddComponent<UISlider>();
		Make("ScoreCounterScript", ui, 0, 0, 0).AddComponent<score_counter>();
		GameObject tutorial = Make("NGUI_Tutorial", ui, 0, 0, 0);
		TutorialScript steps = tutorial.AddComponent<TutorialScript>();
		steps.saves = Saves;
		// TutorialScript.Start shows only Tutorial_1, and only when saves.Tutorial is set.
		steps.Steps = Enumerable.Range(1, 3).Select(i => Make("Tutorial_" + i, tutorial, 0, 0, 0)).ToArray();
		pause.PauseMenu = Make("PauseMenu", ui, 0, 0, 0);
		foreach (string name in new[] { "Resume_btn", "Skip_btn", "select_btn", "more_btn", "customize_btn", "replay_btn", "Settings_btn" })
			Button(name, pause.PauseMenu);
		pause.SettingsMenu = Make("SettingsMenu", ui, 0, 0, 0);
		foreach (string name in new[] { "DoneButton", "QualityButton", "MuteSound", "MuteMusic" })
			Button(name, pause.SettingsMenu);
		pause.S1 = Make("S1", pause.SettingsMenu, 0, 0, 0).AddComponent<UITexture>().gameObject;
		pause.S2 = Make("S2", pause.SettingsMenu, 0, 0, 0).AddComponent<UITexture>().gameObject;
		pause.S3 = Make("S3", pause.SettingsMenu, 0, 0, 0).AddComponent<UITexture>().gameObject;
		pause.AYS = Make("AYS", ui, 0, 0, 0);
		GameObject dialog = Make("aysbg", pause.AYS, 0, 0, 0);
		Label("Label1", dialog);
		Label("Label2", dialog);
		Button("AYS_Yes", pause.AYS);
		Button("AYS_No", pause.AYS);
		// The menus are hidden after their buttons are made, so the buttons are built inside them.
		pause.PauseMenu.SetActive(false);
		pause.SettingsMenu.SetActive(false);
		pause.AYS.SetActive(false);
	}

	// A vehicle for one CarMode: 3 is the forklift, with its fork in front.
	static GameObject Vehicle(int mode, GameObject car)
	{
		// Under Car at the origin, so each vehicle stands at (0, 0, -30), beside the crate at x =
		// 10 and the AI car at x = -10.
		GameObject vehicle = Make("Vehicle_" + mode, car, 0, 0, -30);
		Box(vehicle, 2, 1.5f, 4, false);
		vehicle.AddComponent<Rigidbody>();
		// Each vehicle needs a ParkingSpot, because MainCarScript.Awake gives every entry of
		// Vehicles the level's coins through it.
		vehicle.AddComponent<ParkingSpot>().saves = Saves;
		vehicle.AddComponent<CarUserControl>().saves = Saves;
		vehicle.AddComponent<CarController>();
		vehicle.AddComponent<FlashBackScript>().saves = Saves;
		// Each vehicle gets all four bodies, whatever its mode; each body maps drop, pickup and
		// move to the three clips.
		foreach (string model in new[] { "HydraulicExcavator_anim", "steam_roller", "bulldozer", "RoadMarkingTruck" })
		{
			GameObject body = Make(model, vehicle, 0, 0, 0);
			Animator animator = body.AddComponent<Animator>();
			animator.states["drop"] = Clip("SandOut");
			animator.states["pickup"] = Clip("SandIn");
			animator.states["move"] = Clip("UpdateStreet");
			body.AddComponent<ExcavatorAnimationSwitch>();
		}
		Make("HasSand", vehicle, 0, 1.5f, 0).AddComponent<MeshRenderer>().enabled = false;
		if (mode == 3)
		{
			// The body's 4-long box ends at z = 2; the 1.5-long fork centred at 2.75 spans 2.0 to
			// 3.5, and RayCaster2 sits at its tip, 3.5.
			GameObject fork = Make("Fork", vehicle, 0, 0.3f, 2.75f);
			Box(fork, 1, 0.1f, 1.5f, true).center = Vector3.zero;
			fork.AddComponent<ForkLiftItemOnFork>();
			fork.AddComponent<ForkLiftDownPrevention>();
			Make("RayCaster2", vehicle, 0, 0.3f, 3.5f);
		}
		return vehicle;
	}

	// A construction clip: the effect, its middle event, then back to idle.
	static AnimationClip Clip(string middle)
	{
		// The events fire at 0.25, 1 and 2 seconds: StartParticles, the given middle event, then
		// ToIdle.
		return new AnimationClip { events = new[] {
			new AnimationEvent { time = 0.25f, functionName = "StartParticles" },
			new AnimationEvent { time = 1, functionName = middle },
			new AnimationEvent { time = 2, functionName = "ToIdle" } } };
	}

	// A copy of a registered prefab.
	static void Place(string prefab, string name, GameObject parent, Vector3 at)
	{
		GameObject placed = (GameObject)Object.Instantiate(Resources.Load(prefab, typeof(GameObject)));
		placed.name = name;
		// Parented first, then placed, so the given position is a world position.
		placed.transform.parent = parent.transform;
		placed.transform.position = at;
	}

	// The UI camera looks along the world's forward axis at a row of buttons far above the level.
	static GameObject UI()
	{
		slot = 0;
		// The camera is 10 units behind the UI root along z at height 1000, so buttons placed at z
		// = 0 lie straight ahead of it.
		Make("UICamera", null, 0, 1000, -10).AddComponent<Camera>();
		GameObject ui = Make("UI Root", null, 0, 1000, 0);
		Make("NGUI_LoadingUP", ui, 0, 0, 0).AddComponent<LoadingScreen>();
		return ui;
	}

	static GameObject Button(string name, GameObject parent)
	{
		GameObject button = Make(name, parent, 0, 0, 0);
		// The world position overrides Make's local one: ++slot makes the first button x = 2, the
		// next x = 4, whatever the parent.
		button.transform.position = new Vector3(++slot * 2, 1000, 0);
		// A thin trigger box, recentred on the button, so a ray from the UI camera hits it.
		Box(button, 1, 1, 0.1f, true).center = Vector3.zero;
		return button;
	}

	static UILabel Label(string name, GameObject parent)
	{
		return Make(name, parent, 0, 0, 0).AddComponent<UILabel>();
	}

	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		GameObject made = new GameObject(name);
		if (parent != null)
			made.transform.parent = parent.transform;
		// Relative to the parent, or world coordinates when there is none.
		made.transform.localPosition = new Vector3(x, y, z);
		return made;
	}

	// A box standing on its object's position.
	static BoxCollider Box(GameObject owner, float x, float y, float z, bool trigger)
	{
		BoxCollider box = owner.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		// The center is lifted by half the height, so the box's bottom rests on the object's
		// origin; for example, height 2 gives a center of 1, spanning 0 to 2. Callers that want a
		// centred box reset center themselves.
		box.center = new Vector3(0, y / 2, 0);
		box.isTrigger = trigger;
		return box;
	}
}
