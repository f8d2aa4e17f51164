using UnityEngine;

/// <summary>
/// The levels of one area, indexed by level - 1.
/// </summary>
public class GameSettings : MonoBehaviour {

	// The vehicle (a CarMode) for each park of a level, with one more entry than its parks.
	[System.Serializable]
	public class Vehicles {
		public int[] v;
	}

	public bool ChangeItemWhenParked;
	public bool HealthBar;
	public int HealthAmmount;
	public int[] TimesToPark;
	public Vehicles[] StartAsVehicle;
}
