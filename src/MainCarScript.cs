using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sits on "Car": holds the vehicle driven (TempCar) and the level's park count, and shows the
/// parking spots one at a time. Vehicles holds one vehicle for each CarMode; 3 is the forklift.
/// </summary>
public class MainCarScript : MonoBehaviour {

	public Save_score saves;
	public GameObject[] Vehicles;
	public GameObject TempCar;
	public int CarMode;
	public int TimesParked;
	public bool FlashBackCrash;
	public bool FlashBackDrive;
	public bool ActivateFlashBack;
	public bool FBD;
	// Set until the first frame of the level has shown the first spot.
	public bool StartSwitch;

	void Awake () {
		saves.level_comp = false;
		saves.level_failed = false;
		saves.Pause = false;
		saves.StarsCollected = 0;
		saves.current_score = 0;
		PlayerPrefs.SetInt("PopOpen", 0);

		// The level's coins are the Coin objects under LevelObjects_<level>.
		List<GameObject> Coins = new List<GameObject>();
		GameObject LevelObjects = GameObject.Find("LevelObjects_" + saves.current_lvl);
		if (LevelObjects != null)
		{
			foreach (Transform Child in LevelObjects.transform)
			{
				if (Child.name == "Coin")
					Coins.Add(Child.gameObject);
			}
		}
		foreach (GameObject Vehicle in Vehicles)
		{
			Vehicle.GetComponent<ParkingSpot>().CoinArray = Coins.ToArray();
			Vehicle.SetActive(false);
		}

		// The first park's vehicle.
		CarMode = GameObject.Find("GAME_SETTINGS").GetComponent<GameSettings>().StartAsVehicle[saves.current_lvl - 1].v[0];
		TempCar = Vehicles[CarMode];
		TempCar.SetActive(true);
		HideParkingSpots();
		StartSwitch = true;
	}

	void Update () {
		// The arrow's Choose needs the arrow's own Start, so the first spot is shown here.
		if (StartSwitch)
		{
			StartSwitch = false;
			ShowParkingSpot();
		}
	}

	public void HideParkingSpots () {
		foreach (Transform Spot in GameObject.Find("ParkingSpots").transform)
		{
			Spot.gameObject.SetActive(false);
		}
	}

	public void ShowParkingSpot () {
		GameObject.Find("ParkingSpots").transform.Find("parking_spot_" + saves.current_lvl + "_" + (TimesParked + 1)).gameObject.SetActive(true);
		GameObject.Find("Arrow").GetComponent<DirectionalArrow>().Choose();
	}

	/// <summary>
	/// The vehicle of that mode takes TempCar's place and becomes TempCar.
	/// </summary>
	public void SwitchCarMode (int Mode) {
		Vehicles[Mode].transform.position = TempCar.transform.position;
		Vehicles[Mode].transform.rotation = TempCar.transform.rotation;
		TempCar.SetActive(false);
		TempCar = Vehicles[Mode];
		TempCar.SetActive(true);
		CarMode = Mode;
	}
}
