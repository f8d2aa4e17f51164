/*
 * Aims this object at the player's current goal: the PlayerCrate while a mode-3 car has not parked
 * and carries no package, otherwise the next parking spot found by name. Choose picks the target
 * and unlocks Update, which then re-aims about every eleventh frame.
 */
using UnityEngine;

public class DirectionalArrow : MonoBehaviour {
	public Transform Target;
	private int frameskip;
	private MainCarScript MCS;
	private bool CanUpdate;
	// Use this for initialization
	void Awake()
	{
		// In the CustomizeMenu scene the arrow is hidden and its Update never runs.
		if (Application.loadedLevelName == "CustomizeMenu")
		{
			renderer.enabled = false;
			enabled = false;
		}

	}
	void Start () {
		MCS = GameObject.Find("Car").GetComponent<MainCarScript>();
	}
	public void Choose()
	{
		CanUpdate = true;
		if (MCS.CarMode == 3 && MCS.TimesParked == 0 && !MCS.TempCar.GetComponent<ParkingSpot>().ForkLiftCarryingPackage)
		{
			Target = GameObject.Find("PlayerCrate").transform;
		}
		else if (GameObject.Find ("parking_spot_" + PlayerPrefs.GetInt ("current_lvl") + "_" + (PlayerPrefs.GetInt("TimesParked") + 1)) != null)
			Target = GameObject.Find ("parking_spot_" + PlayerPrefs.GetInt ("current_lvl") + "_" + (PlayerPrefs.GetInt("TimesParked") + 1)).transform;
	}
	// Update is called once per frame
	void Update () {
		if (frameskip > 10 && CanUpdate) {
			if (PlayerPrefs.GetInt("PopOpen") == 0)
			{
				frameskip = 0;
				if (Target == null)
				{
					if (MCS.CarMode == 3 && MCS.TimesParked == 0)
					{
						Target = GameObject.Find("PlayerCrate").transform;
					}
					else if (GameObject.Find ("parking_spot_" + PlayerPrefs.GetInt ("current_lvl") + "_" + (PlayerPrefs.GetInt("TimesParked") + 1)) != null)
						Target = GameObject.Find ("parking_spot_" + PlayerPrefs.GetInt ("current_lvl") + "_" + (PlayerPrefs.GetInt("TimesParked") + 1)).transform;
				}
				else {
					if (MCS.CarMode == 3 && !MCS.TempCar.GetComponent<ParkingSpot>().ForkLiftCarryingPackage)
					{
						Choose();
					}
					transform.LookAt (Target.position);
					// LookAt points the forward axis at the target, and the half turn about Y
					// leaves the back facing it.
					transform.Rotate (new Vector3(0, -180, 0));
				}
			}
		}
		else {
			frameskip ++;
		}
	}
}
