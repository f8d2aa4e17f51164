/*
 * Tests for the in-level pause menu. Opening it pauses play and sets PopOpen, and resuming
 * restores the car's earlier velocity. Settings toggles write PlayerPrefs and the AudioListener
 * volume and show their state through check-mark alpha. The skip flow spends Bought_SkipLevel or
 * asks the store to buy more, and the menu's exit buttons are also checked.
 */
using UnityEngine;
using Xunit;

public class PauseMenuTests : Play
{
	/// <summary>
	/// The tick's alpha shows the setting's state: 0 means off and 1 means on.
	/// </summary>
	static float Tick(string name) { return Get<UITexture>(name).color.a; }

	[Fact]
	public void ThePauseMenuKeepsTheVelocityAndItsSettingsToggleTheirSavedValues()
	{
		Open(1);
		// The velocity is set before pausing and zeroed while paused, so the later check for 0.5
		// proves that resuming restores the stored value.
		Car.TempCar.rigidbody.velocity = new Vector3(0.5f, 0, 0);
		Run("click Pause_btn", "wait 0");
		Assert.True(Shown("PauseMenu"));
		Assert.True(Saves.Pause);
		Assert.Equal(1, PlayerPrefs.GetInt("PopOpen"));
		Car.TempCar.rigidbody.velocity = Vector3.zero;

		Run("click Settings_btn");
		Assert.Equal(0, Tick("S1"));
		Run("click QualityButton", "click MuteSound", "click MuteMusic");
		Assert.Equal(1, PlayerPrefs.GetInt("HighQualityCars"));
		Assert.Equal(1, PlayerPrefs.GetInt("MuteMusic"));
		Assert.Equal(0, AudioListener.volume);
		// The product is 1 only when all three ticks are at full alpha.
		Assert.Equal(1, Tick("S1") * Tick("S2") * Tick("S3"));
		Run("click MuteSound");
		Assert.Equal(0, PlayerPrefs.GetInt("MuteSound"));
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(0, Tick("S2"));
		// While settings are open, Resume_btn leaves the pause menu shown. DoneButton closes the
		// settings first.
		Run("click Resume_btn");
		Assert.True(Shown("PauseMenu"));
		Run("click DoneButton");
		Assert.False(Shown("SettingsMenu"));

		Run("click Resume_btn");
		Assert.False(Shown("PauseMenu"));
		Assert.False(Saves.Pause);
		Assert.Equal(0, PlayerPrefs.GetInt("PopOpen"));
		Assert.Equal(new Vector3(0.5f, 0, 0), Car.TempCar.rigidbody.velocity);
		Assert.True(Car.TempCar.GetComponent<CarUserControl>().HighQualityCars);
		Assert.False(Get<PauseMenuScript>("UI Root").enabled);
	}

	[Fact]
	public void SkippingUsesASkipCompletesTheLevelAndOpensTheLevelSelection()
	{
		Open(1);
		Saves.Bought_SkipLevel = 2;
		Run("click Pause_btn", "wait 0");
		// AYS is shown directly, so pressing Yes and then No without Skip_btn spends no skip.
		Get<PauseMenuScript>("UI Root").AYS.SetActive(true);
		Run("click AYS_Yes", "click AYS_No");
		Assert.Equal(0, Saves.TotalUsedLevelSkip);
		Assert.False(Shown("AYS"));

		// With 2 skips, the dialog reads "2 more times". Yes spends one: 1 used and 1 left, the
		// level completes, area 1 rises to 2 unlocked, and the level selection loads.
		Run("click Skip_btn");
		Assert.Equal("Are you sure you want to skip the level?", Text("Label1"));
		Assert.Equal("You can skip 2 more times.", Text("Label2"));
		Run("click AYS_Yes", "wait 0.1");
		Assert.Equal(1, Saves.TotalUsedLevelSkip);
		Assert.Equal(1, Saves.Bought_SkipLevel);
		Assert.True(Saves.level_comp);
		Assert.Equal(2, Saves.Area_1_LevelsUnlocked);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void WithoutSkipsYesAsksTheStoreWhichAnswersUnpaid()
	{
		Open(1);
		// With no skips, the dialog offers a purchase. Yes plays the buy sound and logs a request
		// answered as not paid, so the dialog stays, the count stays 0 and Area1 stays loaded.
		Run("click Pause_btn", "wait 0", "click Skip_btn");
		Assert.Equal("You cannot skip the level", Text("Label1"));
		Assert.Equal("Would you like to buy 5?", Text("Label2"));
		string log = Run("click AYS_Yes", "wait 0.1");
		Assert.Contains("Sound BuySound", log);
		Assert.Contains("Purchase pack_8 asked for: not paid", log);
		Assert.True(Shown("AYS"));
		Assert.Equal(0, Saves.Bought_SkipLevel);
		Assert.Equal("Area1", Application.loadedLevelName);

		// A count of 1 uses the singular "time".
		Saves.Bought_SkipLevel = 1;
		Run("click AYS_No", "click Skip_btn");
		Assert.Equal("You can skip 1 more time.", Text("Label2"));
	}

	[Fact]
	public void ThePauseMenuLeavesForTheSelectionTheCustomizeMenuTheSameLevelOrMoreGames()
	{
		Open(1);
		Assert.Contains("Open URL https://example.com/more-games", Run("click Pause_btn", "wait 0", "click more_btn"));
		// Replay reloads Area1 with the arrow back on the first spot and records Area1 as
		// PreviousScene.
		Assert.Contains("Scene Area1 loaded", Run("click replay_btn", "wait 1"));
		ArrowPointsAt("parking_spot_1_1");
		Assert.Equal("Area1", PlayerPrefs.GetString("PreviousScene"));
		Run("click Pause_btn", "wait 0", "click select_btn", "wait 0.1");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Open(1);
		Run("click Pause_btn", "wait 0", "click customize_btn", "wait 0.1");
		Assert.Equal("CustomizeMenu", Application.loadedLevelName);
	}
}
