using UnityEngine;

/// <summary>
/// Sits on the vehicle and holds the car settings that the player chose.
/// </summary>
public class CarUserControl : MonoBehaviour {

	public Save_score saves;
	public bool HighQualityCars;

	// Puts the saved car settings back on the vehicle.
	public void SetCarCustomization () {
		HighQualityCars = PlayerPrefs.GetInt("HighQualityCars") == 1;
	}
}
