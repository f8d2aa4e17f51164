/*
 * Tests save_progress on the shared save object, then reads the saved values back through a new
 * component after one frame.
 */
using UnityEngine;
using Xunit;

public class SaveTests : Play
{
	[Fact]
	public void SaveProgressKeepsTheBestScoreUnlocksTheNextLevelAndIsReadBack()
	{
		Saves.PlayArea = 2;
		Saves.current_lvl = 3;
		Saves.current_score = 500;
		// Saving 500 and then 200 keeps the best score of 500 and unlocks level 4, which is level
		// 3 plus one.
		Saves.save_progress();
		Saves.current_score = 200;
		Saves.save_progress();
		Assert.True(Saves.level_comp);
		Assert.Equal(500, Saves.Area_2_Level_3_Score);
		Assert.Equal(4, Saves.Area_2_LevelsUnlocked);
		Assert.Equal(500, PlayerPrefs.GetInt("Area_2_Level_3_Score"));

		// The new component loads the saved values after Engine.Frame. Untouched areas read 1 for
		// area 1 and 0 for area 3.
		Save_score fresh = new GameObject("Fresh").AddComponent<Save_score>();
		Engine.Frame();
		Assert.Equal(500, fresh.Area_2_Level_3_Score);
		Assert.Equal(4, fresh.Area_2_LevelsUnlocked);
		Assert.Equal(1, fresh.Area_1_LevelsUnlocked);
		Assert.Equal(0, fresh.Area_3_LevelsUnlocked);

		// Completing level 16 of area 1 with 16 unlocked leaves the count at 16, unlike the area 2
		// case, where it rose to 4.
		Saves.PlayArea = 1;
		Saves.current_lvl = 16;
		Saves.Area_1_LevelsUnlocked = 16;
		Saves.save_progress();
		Assert.Equal(16, Saves.Area_1_LevelsUnlocked);
	}
}
