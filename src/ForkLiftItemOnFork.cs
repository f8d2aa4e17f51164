/*
 * Tracks whether the PlayerCrate sits in this trigger by setting ForkLiftCarryingPackage on the
 * current TempCar's ParkingSpot, clearing it when the crate leaves.
 */
using UnityEngine;

public class ForkLiftItemOnFork : MonoBehaviour {

    MainCarScript MCS;
    // Use this for initialization
    void Start () {
        MCS = GameObject.Find("Car").GetComponent<MainCarScript>();
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.name == "PlayerCrate")
        {
			// Only the change from false to true retargets the arrow, so Choose runs once per
			// pickup rather than on every physics step.
			if (MCS.TempCar.GetComponent<ParkingSpot>().ForkLiftCarryingPackage == false)
			{
				MCS.TempCar.GetComponent<ParkingSpot>().ForkLiftCarryingPackage = true;
				GameObject.Find("Arrow").GetComponent<DirectionalArrow>().Choose();
			}
            MCS.TempCar.GetComponent<ParkingSpot>().ForkLiftCarryingPackage = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "PlayerCrate")
        {
            MCS.TempCar.GetComponent<ParkingSpot>().ForkLiftCarryingPackage = false;
        }
    }
}
