/*
 * Runs on the player's vehicle and drives a level's parking goal. Trigger contacts with the HIT1
 * and HIT2 markers and the next numbered spot mark the vehicle as inside the spot, and Update then
 * runs a three-second countdown while the vehicle is nearly still. When the countdown ends,
 * CarParked counts the parking, snaps the vehicle onto the spot and starts a construction
 * animation, then either finishes the level through CheckFinalParking or shows the next spot.
 * Collisions with anything outside a list of vehicle, trailer and ground names either subtract
 * health or start a one-second timer that ends in Crash, which pauses and fails the level.
 */
using System;
using UnityEngine;

public class ParkingSpot : MonoBehaviour
{
	public Save_score saves;

	private MainCarScript MCS;

	/// <summary>
	/// Current health. Start overwrites it from GameSettings when the health bar is on, and
	/// DamageCar subtracts from it; zero or less starts the crash timer.
	/// </summary>
	public int HealthAmmount = 1;

	/// <summary>
	/// Starting health, kept so ChangeHealthBarWidth can turn a damage amount into a share of the
	/// full bar width.
	/// </summary>
	[HideInInspector]
	public	int HealthOriginal = 1;

	/// <summary>
	/// Full bar width in pixels, read in Start and used both for scaling damage and for restoring
	/// the bar.
	/// </summary>
	private float HealthXScale = 1.0f;

	/// <summary>
	/// Counted against CoinArray.Length to decide when every coin has been taken.
	/// </summary>
	public int CoinsCollected;

	private GameObject HealthBar;

	private GameObject HealthBarText;

	private GameObject HealthBarObject;

	public bool Crashed;

	public bool OnTrailer;

	[HideInInspector]
	public GameObject[] CoinArray;

	/// <summary>
	/// Set when HIT1, HIT2 and the expected spot trigger are all touched; cleared on leaving that
	/// spot, on a flashback, and by CarParked.
	/// </summary>
	private bool TempParked;

	private GameObject TempParkingSpot;

	public GameObject wheel_obj;

	private GameObject PickupShowObject;

	private GameObject UI_target;

	private UISprite yourSprite;

	private bool CarParkedFinal;

	/// <summary>
	/// Keeps the countdown from calling CarParked more than once; Update clears it when it resets
	/// targetTime.
	/// </summary>
	private bool AddParkedSwitch;

	/// <summary>
	/// Trigger entry sets these hit flags and exit clears them; parking needs all three at once.
	/// </summary>
	private bool hit1;

	private bool hit2;

	private bool hitspot;

	/// <summary>
	/// Seconds left in the parking countdown, reset to 3 by Update whenever neither the vehicle nor
	/// an object is parked.
	/// </summary>
	public float targetTime = 3.0f;

	private GameObject GameSettings;

	/// <summary>
	/// Once set, Update adds frame time to CrashTimer; after more than one second Crash runs and
	/// both are cleared.
	/// </summary>
	private bool CrashTimerBool;

	private float CrashTimer;

	[HideInInspector]
	public	bool ObjectParked;

	[HideInInspector]
	public	bool ForkLiftCarryingPackage;

	private GameObject CountG;

	public int StarsFound = 1;

	private void Awake()
	{
		// In menu and loading scenes the component disables itself, so Start and Update never run
		// there and the level objects they look up are not needed.
		if (Application.loadedLevelName == "CustomizeMenu" || Application.loadedLevelName == "LoadingScene" || Application.loadedLevelName == "LoadingSceneUp" || Application.loadedLevelName == "menu")
		{
			base.enabled = false;
		}
	}

	private void Start()
	{
		if ((Analytics.gua != null) && (Application.loadedLevelName != "CustomizeMenu")) {
			Analytics.gua.sendEventHit("Levels",saves.PlayArea+"_"+saves.current_lvl.ToString(),"Start",0);
		}

		CountG = GameObject.Find("TimeLabel");
		GameSettings = GameObject.Find("GAME_SETTINGS");
		MCS = GameObject.Find("Car").GetComponent<MainCarScript>();

		// Writes the current park count and turns the radar back on, so both start from the
		// level's initial state.
		PlayerPrefs.SetInt("TimesParked",MCS.TimesParked);
		PlayerPrefs.SetInt("EnableRadar",1);

		PlayerPrefs.SetInt("AllCoinsCollected",0);

		PlayerPrefs.SetInt("current_lvl",saves.current_lvl);
		// When GameSettings.ChangeItemWhenParked is set, saves.PickupShowObject_on is switched
		// off.
		if (GameSettings.GetComponent<GameSettings>().ChangeItemWhenParked)
		{
			saves.PickupShowObject_on = false;
		}

		HealthBar = GameObject.Find("HealthBar");
		HealthBarText = GameObject.Find("HealthText");

		if (GameSettings.GetComponent<GameSettings>().HealthBar)
		{
			HealthAmmount = GameSettings.GetComponent<GameSettings>().HealthAmmount;
			HealthOriginal = HealthAmmount;

			// The bar's width at start is taken as its full width.
			HealthXScale = HealthBar.GetComponent<UITexture>().width;
		}
		else
		{
			HealthBar.gameObject.SetActive(false);
			HealthBarText.gameObject.SetActive(false);
		}

		// The countdown label starts blank and only shows digits while ParkingCountDownFunction
		// runs.
		CountG.GetComponent<UILabel>().text = string.Empty;
	}

	private void Update()
	{
		// A flashback clears the in-spot state, which stops the countdown; with no parked object,
		// targetTime is reset further down.
		if ((MCS != null) && MCS.ActivateFlashBack)
		{
			TempParked = false;
		}

		if (CrashTimerBool)
		{
			CrashTimer += Time.deltaTime;
			// Once more than a second has passed since the crash flag was set, the level fails and
			// the vehicle's flashback crash flag is cleared.
			if (CrashTimer > 1.0f)
			{
				CrashTimer = 0.0f;
				CrashTimerBool = false;
				Crash();

				MCS.FlashBackCrash = false;
			}
		}

		// Parking logic only runs while the level is neither completed nor failed; Crash sets
		// level_failed, which stops it.
		if (!saves.level_comp && !saves.level_failed)
		{
			// A parked object counts down regardless of vehicle speed, but not while the forklift
			// carries the package.
			if (ObjectParked && !ForkLiftCarryingPackage && !saves.Pause)
			{
				ParkingCountDownFunction();
			}

			if (TempParked)
			{
				// At 1 unit per second or faster the countdown only pauses; targetTime is not
				// reset because TempParked stays true.
				if (rigidbody.velocity.magnitude < 1.0f && !saves.Pause)
				{
					ParkingCountDownFunction();
				}
			}

			if (!TempParked && !ObjectParked)
			{
				targetTime = 3.0f;
				AddParkedSwitch = false;
			}
		}
	}

	/// <summary>
	/// Records one completed parking and advances the level. It clears every in-spot flag, resets
	/// the player crate and clears the guide arrow. It then snaps the vehicle to the position and Y
	/// rotation of the spot just used, starts a level-dependent animation and sets saves.Pause,
	/// which halts the countdown and collision handling. Finally it either completes the level or
	/// shows the next spot.
	/// </summary>
	public void CarParked()
	{
		MCS.TimesParked+=1;

		TempParked = false;
		hit1 = false;
		hit2 = false;
		hitspot = false;
		ObjectParked = false;
		ForkLiftCarryingPackage = false;

		if (GameObject.Find("PlayerCrate") != null)
		{
			GameObject.Find("PlayerCrate").GetComponent<ParkingObjectScript>().RESET();
		}

		PlayerPrefs.SetInt("TimesParked",MCS.TimesParked);
		PlayerPrefs.SetInt("EnableRadar",1);

		GameObject.Find("Arrow").GetComponent<DirectionalArrow>().Target = null;

		GameObject hudcamera = GameObject.Find("UI Root");

		// Level 1 animates only on its second parking, using the excavator's pickup state.
		if (saves.current_lvl == 1 && MCS.TimesParked==2)
		{
			this.transform.position = GameObject.Find("parking_spot_" + saves.current_lvl + "_" + 2).transform.position;
			Vector3 temp = this.transform.rotation.eulerAngles;
			temp.y = GameObject.Find("parking_spot_" + saves.current_lvl + "_"+ 2).transform.rotation.eulerAngles.y;
			this.transform.eulerAngles = temp;

			Animator anim = this.transform.Find("HydraulicExcavator_anim").GetComponent<Animator>();
			hudcamera.GetComponent<HUD_CameraScript>().ConstructionAnimation = true;
			anim.SetBool("pickup",true);
			anim.SetBool("idle",false);
			anim.SetBool("drop",false);

			saves.Pause = true;
		}
		else if (saves.current_lvl > 1)
		{
			// The animated vehicle depends on the level: 2 to 7 excavator, 8 to 10 steam roller,
			// 11 to 13 bulldozer, 14 to 16 road marking truck; above 16 none matches and anim
			// stays null.
			Animator anim = null;
			if (saves.current_lvl <= 7)
			{
				anim = this.transform.Find("HydraulicExcavator_anim").GetComponent<Animator>();
			}
			else if (saves.current_lvl <= 10)
			{
				anim = this.transform.Find("steam_roller").GetComponent<Animator>();
			}
			else if (saves.current_lvl <= 13)
			{
				anim = this.transform.Find("bulldozer").GetComponent<Animator>();
			}
			else if (saves.current_lvl <= 16)
			{
				anim = this.transform.Find("RoadMarkingTruck").GetComponent<Animator>();
			}

			hudcamera.GetComponent<HUD_CameraScript>().ConstructionAnimation = true;

			if (MCS.TimesParked == 1)
			{
				// First parking uses the spot suffixed 1, for example parking_spot_9_1 on level 9;
				// only the Y angle is copied, so the vehicle keeps its X and Z angles.
				this.transform.position = GameObject.Find("parking_spot_" + saves.current_lvl + "_"+ 1).transform.position;
				Vector3 temp = this.transform.rotation.eulerAngles;
				temp.y = GameObject.Find("parking_spot_" + saves.current_lvl + "_"+ 1).transform.rotation.eulerAngles.y;
				this.transform.eulerAngles = temp;

				// Excavator levels play drop after the first parking and pickup after the second;
				// the other vehicles use the move state both times.
				if (saves.current_lvl <= 7)
				{
					anim.SetBool("pickup",false);
					anim.SetBool("idle",false);
					anim.SetBool("drop",true);
				}
				else
				{
					anim.SetBool("idle",false);
					anim.SetBool("move",true);
				}

				saves.Pause = true;
			}
			else if (MCS.TimesParked == 2)
			{
				this.transform.position = GameObject.Find("parking_spot_" + saves.current_lvl + "_"+ 2).transform.position;
				Vector3 temp = this.transform.rotation.eulerAngles;
				temp.y = GameObject.Find("parking_spot_" + saves.current_lvl + "_"+ 2).transform.rotation.eulerAngles.y;
				this.transform.eulerAngles = temp;

				// On level 7 the second parking sets GotoFinish on the HUD instead of animating.
				if (MCS.TimesParked == 2 && saves.current_lvl == 7)
				{
					GameObject.Find("UI Root").GetComponent<HUD_CameraScript>().GotoFinish = true;
				}
				else if (saves.current_lvl <= 7)
				{
					anim.SetBool("pickup",true);
					anim.SetBool("idle",false);
					anim.SetBool("drop",false);
				}
				else
				{
					anim.SetBool("idle",false);
					anim.SetBool("move",true);
				}

				saves.Pause = true;
			}
		}

		MCS.HideParkingSpots();

		// Only a non-final parking goes on to the next spot.
		if(!CheckFinalParking())
		{
			CheckNextParkingSpot();
		}
	}

	/// <summary>
	/// Shows the next spot and switches vehicle mode when the level's table asks for a different
	/// one. TimesParked has already been increased, so it indexes the entry after the completed
	/// parkings: for level 4 after one parking, StartAsVehicle[3].v[1].
	/// </summary>
	public void CheckNextParkingSpot()
	{
		MCS.ShowParkingSpot();

		if (GameSettings.GetComponent<GameSettings>().StartAsVehicle[saves.current_lvl -1].v[MCS.TimesParked] != MCS.CarMode)
		{
			MCS.SwitchCarMode(GameSettings.GetComponent<GameSettings>().StartAsVehicle[saves.current_lvl -1].v[MCS.TimesParked]);
		}
	}

	/// <summary>
	/// Plays a finish sound and reports whether this parking was the level's last, meaning
	/// TimesParked reached TimesToPark for the level. On the last one it saves progress, advances
	/// the special-offer counter, disables the flare camera if present and sends a completion
	/// event.
	/// </summary>
	private bool CheckFinalParking()
	{
		bool ret = false;
		GameObject hudcamera = GameObject.Find("UI Root");

		// Random.Range with int arguments excludes the upper bound, so r is 0 to 3 and finish
		// sound 1 plays for both 0 and 3.
		int r = UnityEngine.Random.Range(0,4);
		if (r == 0)
		{
			hudcamera.GetComponent<HUD_CameraScript>().FinishSoundSource1.PlayOneShot(hudcamera.GetComponent<HUD_CameraScript>().FinishSound1);
		}
		else if (r == 1)
		{
			hudcamera.GetComponent<HUD_CameraScript>().FinishSoundSource2.PlayOneShot(hudcamera.GetComponent<HUD_CameraScript>().FinishSound2);
		}
		else if (r == 2)
		{
			hudcamera.GetComponent<HUD_CameraScript>().FinishSoundSource3.PlayOneShot(hudcamera.GetComponent<HUD_CameraScript>().FinishSound3);
		}
		else if (r == 3)
		{
			hudcamera.GetComponent<HUD_CameraScript>().FinishSoundSource1.PlayOneShot(hudcamera.GetComponent<HUD_CameraScript>().FinishSound1);
		}
		else
		{
			hudcamera.GetComponent<HUD_CameraScript>().FinishSoundSource2.PlayOneShot(hudcamera.GetComponent<HUD_CameraScript>().FinishSound2);
		}

		if (MCS.TimesParked >= GameSettings.GetComponent<GameSettings>().TimesToPark[saves.current_lvl - 1])
		{
			ret = true;
		}

		if (ret)
		{
			saves.save_progress();

			CarParkedFinal = true;

			// The counter rises once per completed level; when it goes past 9, that is on the
			// tenth completion from zero, it returns to 0 and saletime becomes sale.GetUnixTime()
			// plus 600.
			PlayerPrefs.SetInt("nextspecialofftime",PlayerPrefs.GetInt("nextspecialofftime")+1);
			if (PlayerPrefs.GetInt("nextspecialofftime")>9)
			{
				PlayerPrefs.SetInt("nextspecialofftime",0);
				PlayerPrefs.SetInt("saletime",sale.GetUnixTime() + 600);
			}

			if (GameObject.Find("FlareCamera") != null)
			{
				GameObject.Find("FlareCamera").camera.enabled = false;
			}

			if (Analytics.gua != null) {
				Analytics.gua.sendEventHit("Levels",saves.PlayArea+"_"+saves.current_lvl.ToString(),"Completed",20);
			}
		}

		return ret;
	}

	/// <summary>
	/// Marks HIT1, HIT2 and the expected spot, which is numbered one past the parkings done: level
	/// 3 with one parking looks for parking_spot_3_2. Coin pickups are also collected here.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		if (other.name == "HIT1")
		{
			hit1 = true;
		}

		if (other.name == "HIT2")
		{
			hit2 = true;
		}

		// Filled here in case Start has not set these fields yet.
		if (MCS == null)
		{
			MCS = GameObject.Find("Car").GetComponent<MainCarScript>();
		}

		if (GameSettings == null)
		{
			GameSettings = GameObject.Find("GAME_SETTINGS");
		}

		if (MCS.TimesParked >= 0 && other.name == "parking_spot_" + saves.current_lvl + "_" + (MCS.TimesParked+1))
		{
			hitspot = true;
		}

		// The collider whose entry completed the set is remembered; leaving a collider of that
		// name later ends the in-spot state.
		if (hit1 && hit2 && hitspot)
		{
			hitspot = true;
			TempParked = true;
			TempParkingSpot = other.gameObject;
			PlayerPrefs.SetInt("EnableRadar",0);


			if (saves.Tutorial)
			{
				GameObject NGUI_Tutorial = GameObject.Find("NGUI_Tutorial");
				// Once keeps the tutorial from advancing again on later entries.
				if (!NGUI_Tutorial.GetComponent<TutorialScript>().Once)
				{
					NGUI_Tutorial.GetComponent<TutorialScript>().Once = true;
					NGUI_Tutorial.GetComponent<TutorialScript>().NextTutorial();
				}
			}
		}

		if (other.name == "PickUpCoin")
		{
			// Each coin adds 100 to the saved score and one star, and the star label shows stars
			// collected over the number of coins in CoinArray.
			CoinsCollected+=1;

			GameObject MainScorecounter = GameObject.Find("ScoreCounterScript");

			saves.current_score = saves.current_score+100;
			MainScorecounter.GetComponent<score_counter>().tim1 = saves.current_score+100;
			MainScorecounter.GetComponent<score_counter>().current_score = saves.current_score+100;

			saves.AddStar(1);

			// Start reset this flag to 0, so it becomes 1 only once every coin has been taken in
			// this level.
			if (CoinsCollected >= CoinArray.Length)
			{
				PlayerPrefs.SetInt("AllCoinsCollected",1);
			}

			GameObject hudcamera = GameObject.Find("UI Root");
			hudcamera.GetComponent<HUD_CameraScript>().StarSoundSource.PlayOneShot(hudcamera.GetComponent<HUD_CameraScript>().StarSound);

			GameObject StarText = GameObject.Find("CollectedStarsLabel");
			StarText.GetComponent<UILabel>().text = saves.StarsCollected.ToString() + "/"+ CoinArray.Length;

			if (saves.Tutorial)
			{
				GameObject NGUI_Tutorial = GameObject.Find("NGUI_Tutorial");
				NGUI_Tutorial.GetComponent<TutorialScript>().NextTutorial();
			}

			// Destroying the coin stops its trigger from counting again.
			Destroy(other.gameObject);
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.name == "HIT1")
		{
			hit1 = false;
		}

		if (other.name == "HIT2")
		{
			hit2 = false;
		}

		if (other.name == "parking_spot_" + saves.current_lvl + "_" + (MCS.TimesParked+1))
		{
			hitspot = false;
		}

		// Leaving the remembered spot collider also blanks the countdown label and turns the radar
		// back on.
		if (TempParkingSpot != null && other.name == TempParkingSpot.name)
		{
			UI_target = GameObject.Find("TimeLabel");
			UI_target.GetComponent<UILabel>().text = string.Empty;

			TempParked = false;
			PlayerPrefs.SetInt("EnableRadar",1);
		}
	}

	private void OnCollisionEnter(Collision other)
	{
		// Collisions are ignored while paused or before GameSettings has been found.
		if (GameSettings != null && !saves.Pause)
		{
			// Touching Trailer_1 switches the camera to trailer view unless MCS.StartSwitch is
			// set.
			if (other.gameObject.name == "Trailer_1" && !MCS.StartSwitch)
			{
				OnTrailer = true;

				GameObject camera = GameObject.Find("UI Root");
				camera.GetComponent<HUD_CameraScript>().GotoBack = false;
				camera.GetComponent<HUD_CameraScript>().GotoFront = false;
				camera.GetComponent<HUD_CameraScript>().GotoLeft = false;
				camera.GetComponent<HUD_CameraScript>().GotoRight = false;
				camera.GetComponent<HUD_CameraScript>().GotoTop = false;
				camera.GetComponent<HUD_CameraScript>().GotoTrailerView = true;
			}
			Debug.Log(other.gameObject.name);

			// AI cars are flagged as crashed, and since AI_Car is not in the exclusion list below,
			// the contact also counts as a crash for the player.
			if (other.gameObject.name == "AI_Car")
			{
				other.gameObject.GetComponent<CarAI_Basic>().Crashed = true;
			}

			if (other.gameObject.name != "Car_1(Clone)" && other.gameObject.name != "Car_2(Clone)" && other.gameObject.name != "Car_3(Clone)" &&
				other.gameObject.name != "Car_4(Clone)" && other.gameObject.name != "Car_5(Clone)" && other.gameObject.name != "Car_6(Clone)" &&
				other.gameObject.name != "Car_7(Clone)" && other.gameObject.name != "Car_8(Clone)" && other.gameObject.name != "Car_9(Clone)" &&
				other.gameObject.name != "Car_10(Clone)" && other.gameObject.name != "Car_11(Clone)" && other.gameObject.name != "Car_12(Clone)" &&
				other.gameObject.name != "Car_13(Clone)" && other.gameObject.name != "Car_14(Clone)" && other.gameObject.name != "Car_15(Clone)" &&
				other.gameObject.name != "Car_16(Clone)" && other.gameObject.name != "Car_17(Clone)" && other.gameObject.name != "Car_18(Clone)" &&
				other.gameObject.name != "Car_19(Clone)" && other.gameObject.name != "Car_20(Clone)" && other.gameObject.name != "Car_21(Clone)" &&
				other.gameObject.name != "Car_22(Clone)" && other.gameObject.name != "Car_23(Clone)" && other.gameObject.name != "Car_24(Clone)" &&
				other.gameObject.name != "Trailer_1" && other.gameObject.name != "TrailerBody" &&
				other.gameObject.name != "Plane" && other.gameObject.name != "Terrain" && other.gameObject.name != "platform" &&
				other.gameObject.name != "Set_1" && other.gameObject.name != "Set_2" && other.gameObject.name != "Set_3" && other.gameObject.name != "Set_4" && other.gameObject.name != "Road" &&
				other.gameObject.name != "LevelGround" && other.gameObject.name != "LevelGroundinvis" &&
				other.gameObject.name != "PlayerCrate" && other.gameObject.name != "PlayerCrate_Col" && other.gameObject.name != "ground" && other.gameObject.name != "Car_4(Clone)" &&
				other.gameObject.name != "ground_collision_b" && other.gameObject.name != "GarageTopLayer")
			{
				GameObject hudcamera = GameObject.Find("UI Root");
				hudcamera.GetComponent<HUD_CameraScript>().CarCrashSource.PlayOneShot(hudcamera.GetComponent<HUD_CameraScript>().CarCrash);

				// With health on, each crash costs 9 health, so 27 health lasts three hits;
				// without it, one crash starts the crash timer and the flashback.
				if (GameSettings.GetComponent<GameSettings>().HealthBar)
				{
					DamageCar(9);
				}
				else
				{
					CrashTimerBool = true;

					if (!MCS.FlashBackCrash)
					{
						MCS.FlashBackCrash = true;
					}
				}
			}
		}
	}

	private void OnCollisionExit(Collision other)
	{
		if (other.gameObject.name == "Trailer_1")
		{
			OnTrailer = false;

			GameObject camera = GameObject.Find("UI Root");
			camera.GetComponent<HUD_CameraScript>().GotoBack = false;
			camera.GetComponent<HUD_CameraScript>().GotoFront = false;
			camera.GetComponent<HUD_CameraScript>().GotoLeft = false;
			camera.GetComponent<HUD_CameraScript>().GotoRight = false;
			camera.GetComponent<HUD_CameraScript>().GotoTop = false;
			camera.GetComponent<HUD_CameraScript>().GotoTrailerView = false;
			// GearMode 2 returns to the front view and 1 to the back view; any other value leaves
			// every view off.
			if (GetComponent<CarController>().GearMode == 2)
			{
				camera.GetComponent<HUD_CameraScript>().GotoFront = true;
			}
			else if (GetComponent<CarController>().GearMode == 1)
			{
				camera.GetComponent<HUD_CameraScript>().GotoBack = true;
			}
		}
	}

	/// <summary>
	/// Shrinks the health bar by the damage's share of the full width, or restores the full width
	/// when given 123456. Example: width 200, HealthOriginal 27, Damage 9 gives RoundToInt(200 / 27
	/// * 9) = RoundToInt(66.67) = 67 pixels removed.
	/// </summary>
	public void ChangeHealthBarWidth(int Damage)
	{
		if (HealthBar == null)
		{
			HealthBar = GameObject.Find("HealthBar");
		}

		if (Damage==123456)
		{
			HealthBar.GetComponent<UITexture>().width = Mathf.RoundToInt(HealthXScale);
		}
		else
		{
			int WidthLost = Mathf.RoundToInt(HealthXScale / HealthOriginal * Damage);
			HealthBar.GetComponent<UITexture>().width -= WidthLost;
		}
	}

	/// <summary>
	/// Health and bar drop together; at zero or below the crash timer starts, and Crash follows
	/// about a second later in Update.
	/// </summary>
	public void DamageCar(int Damage)
	{
		HealthAmmount -= Damage;
		ChangeHealthBarWidth(Damage);

		if (HealthAmmount <= 0)
		{
			CrashTimerBool = true;
		}
	}

	/// <summary>
	/// Fails the level: counts the crash, disables the flare camera if any, sends a failure event
	/// and sets Crashed, Pause and level_failed, which stops the parking logic in Update.
	/// </summary>
	private void Crash()
	{
		Debug.Log("Crashed");
		saves.TotalCarCrash++;

		// The counter alternates: 0 becomes 1 and stays, 1 becomes 2 and is reset to 0.
		PlayerPrefs.SetInt("showadgameovern",PlayerPrefs.GetInt("showadgameovern")+1);
		if (PlayerPrefs.GetInt("showadgameovern")>=2)
		{
			PlayerPrefs.SetInt("showadgameovern",0);
		}

		if (GameObject.Find("FlareCamera") != null)
		{
			GameObject.Find("FlareCamera").camera.enabled = false;
		}
		if (Analytics.gua != null) {
			Analytics.gua.sendEventHit("Levels",saves.PlayArea+"_"+saves.current_lvl.ToString(),"Failed",0);
		}

		Crashed = true;
		saves.Pause = true;
		saves.level_failed = true;
	}

	private void GameOver()
	{

	}

	/// <summary>
	/// Advances the countdown by one frame and shows the whole second on TimeLabel: above 2 shows
	/// 3, above 1 shows 2, above 0 shows 1. At zero or below the label is blanked and CarParked
	/// runs once, held off by AddParkedSwitch until Update resets it.
	/// </summary>
	private void ParkingCountDownFunction()
	{
		targetTime -= Time.deltaTime;

		if (CountG == null)
		{
			CountG = GameObject.Find("TimeLabel");
		}

		if( targetTime > 2.0f){
			CountG.GetComponent<UILabel>().text = "3";
		}else if( targetTime > 1.0f && targetTime <= 2.0f){
			CountG.GetComponent<UILabel>().text = "2";
		}else if( targetTime <= 1.0f && targetTime > 0.0f){
			CountG.GetComponent<UILabel>().text = "1";
		}else{
			CountG.GetComponent<UILabel>().text = string.Empty;

			if (!AddParkedSwitch)
			{
				AddParkedSwitch = true;
				CarParked();
			}
		}
	}
}
