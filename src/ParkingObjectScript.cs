using UnityEngine;

/// <summary>
/// Sits on "PlayerCrate": while the crate is inside the next parking spot, the vehicle's
/// ObjectParked is set.
/// </summary>
public class ParkingObjectScript : MonoBehaviour {

	private Vector3 StartPosition;
	private Quaternion StartRotation;

	void Start () {
		StartPosition = transform.position;
		StartRotation = transform.rotation;
	}

	// Puts the crate back where it started.
	public void RESET () {
		transform.position = StartPosition;
		transform.rotation = StartRotation;
	}

	void OnTriggerStay (Collider other) {
		SetObjectParked(other, true);
	}

	void OnTriggerExit (Collider other) {
		SetObjectParked(other, false);
	}

	void SetObjectParked (Collider other, bool Parked) {
		if (other.name == "parking_spot_" + PlayerPrefs.GetInt("current_lvl") + "_" + (PlayerPrefs.GetInt("TimesParked") + 1))
		{
			GameObject.Find("Car").GetComponent<MainCarScript>().TempCar.GetComponent<ParkingSpot>().ObjectParked = Parked;
		}
	}
}
