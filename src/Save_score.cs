using UnityEngine;
using System.Reflection;

/// <summary>
/// The player's save, one instance shared by every scene's scripts. Its ints are written to
/// PlayerPrefs under their own names and read back when it wakes.
/// </summary>
public class Save_score : MonoBehaviour {

	public int PlayArea = 1;
	public int current_lvl = 1;
	public int current_score;
	public int Money;
	public int StarsCollected;
	public int Bought_SkipLevel;
	public int TotalUsedLevelSkip;
	public int TotalCarCrash;
	// Areas 1 and 2 start with their first level open; Level_selection opens 3 and 4 by totals.
	public int Area_1_LevelsUnlocked = 1;
	public int Area_2_LevelsUnlocked = 1;
	public int Area_3_LevelsUnlocked;
	public int Area_4_LevelsUnlocked;
	public int Area_1_Level_1_Score, Area_1_Level_2_Score, Area_1_Level_3_Score, Area_1_Level_4_Score, Area_1_Level_5_Score;
	public int Area_1_Level_6_Score, Area_1_Level_7_Score, Area_1_Level_8_Score, Area_1_Level_9_Score, Area_1_Level_10_Score;
	public int Area_1_Level_11_Score, Area_1_Level_12_Score, Area_1_Level_13_Score, Area_1_Level_14_Score, Area_1_Level_15_Score;
	public int Area_1_Level_16_Score, Area_1_Level_17_Score, Area_1_Level_18_Score, Area_1_Level_19_Score, Area_1_Level_20_Score;
	public int Area_1_Level_21_Score, Area_1_Level_22_Score, Area_1_Level_23_Score, Area_1_Level_24_Score, Area_1_Level_25_Score;
	public int Area_2_Level_1_Score, Area_2_Level_2_Score, Area_2_Level_3_Score, Area_2_Level_4_Score, Area_2_Level_5_Score;
	public int Area_2_Level_6_Score, Area_2_Level_7_Score, Area_2_Level_8_Score, Area_2_Level_9_Score, Area_2_Level_10_Score;
	public int Area_2_Level_11_Score, Area_2_Level_12_Score, Area_2_Level_13_Score, Area_2_Level_14_Score, Area_2_Level_15_Score;
	public int Area_2_Level_16_Score, Area_2_Level_17_Score, Area_2_Level_18_Score, Area_2_Level_19_Score, Area_2_Level_20_Score;
	public int Area_2_Level_21_Score, Area_2_Level_22_Score, Area_2_Level_23_Score, Area_2_Level_24_Score, Area_2_Level_25_Score;
	public int Area_3_Level_1_Score, Area_3_Level_2_Score, Area_3_Level_3_Score, Area_3_Level_4_Score, Area_3_Level_5_Score;
	public int Area_3_Level_6_Score, Area_3_Level_7_Score, Area_3_Level_8_Score, Area_3_Level_9_Score, Area_3_Level_10_Score;
	public int Area_3_Level_11_Score, Area_3_Level_12_Score, Area_3_Level_13_Score, Area_3_Level_14_Score, Area_3_Level_15_Score;
	public int Area_3_Level_16_Score, Area_3_Level_17_Score, Area_3_Level_18_Score, Area_3_Level_19_Score, Area_3_Level_20_Score;
	public int Area_3_Level_21_Score, Area_3_Level_22_Score, Area_3_Level_23_Score, Area_3_Level_24_Score, Area_3_Level_25_Score;
	public int Area_4_Level_1_Score, Area_4_Level_2_Score, Area_4_Level_3_Score, Area_4_Level_4_Score, Area_4_Level_5_Score;
	public int Area_4_Level_6_Score, Area_4_Level_7_Score, Area_4_Level_8_Score, Area_4_Level_9_Score, Area_4_Level_10_Score;
	public int Area_4_Level_11_Score, Area_4_Level_12_Score, Area_4_Level_13_Score, Area_4_Level_14_Score, Area_4_Level_15_Score;
	public int Area_4_Level_16_Score, Area_4_Level_17_Score, Area_4_Level_18_Score, Area_4_Level_19_Score, Area_4_Level_20_Score;
	public int Area_4_Level_21_Score, Area_4_Level_22_Score, Area_4_Level_23_Score, Area_4_Level_24_Score, Area_4_Level_25_Score;

	public bool Pause;
	public bool Tutorial;
	public bool level_comp;
	public bool level_failed;
	public bool PickupShowObject_on;
	public Vector3 CarVel;
	public string MoreGamesURL = "https://example.com/more-games";

	void Awake () {
		// A key never saved keeps the value above.
		foreach (FieldInfo f in IntFields())
		{
			f.SetValue(this, PlayerPrefs.GetInt(f.Name, (int)f.GetValue(this)));
		}
	}

	FieldInfo[] IntFields () {
		return System.Array.FindAll(GetType().GetFields(), f => f.FieldType == typeof(int));
	}

	public void save_on_android () {
		foreach (FieldInfo f in IntFields())
		{
			PlayerPrefs.SetInt(f.Name, (int)f.GetValue(this));
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The level is done: its score is kept where it beats the stored one, the area's next level
	/// is unlocked and the save is written.
	/// </summary>
	public void save_progress () {
		level_comp = true;
		FieldInfo Score = GetType().GetField("Area_"+PlayArea+"_Level_"+current_lvl+"_Score");
		if (current_score > (int)Score.GetValue(this))
		{
			Score.SetValue(this, current_score);
		}
		FieldInfo Unlocked = GetType().GetField("Area_"+PlayArea+"_LevelsUnlocked");
		// An area is played up to level 16: ParkingSpot.CarParked, ExcavatorAnimationSwitch and
		// ConstructionLevelScript have no construction past it, so 17 to 25 stay locked.
		if (current_lvl < 16 && current_lvl + 1 > (int)Unlocked.GetValue(this))
		{
			Unlocked.SetValue(this, current_lvl + 1);
		}
		save_on_android();
	}

	public void AddStar (int n) {
		StarsCollected += n;
	}

	public void more_games_fun () {
		Application.OpenURL(MoreGamesURL);
	}
}
