/*
 * Tests for the level selection scene, driven through the shared Play base. Each test starts from
 * a freshly reset engine and scene, sets fields on the save object, sends text commands such as
 * clicks, key presses and waits, and then checks labels, lock icons, loaded scene names and stored
 * preferences. Part and Locked find a level button's children by name, so they rely on buttons
 * named LevelButton_ followed by the level number. The later tests cover entering levels, the
 * exits, and the timing of the loading screen and the ad request.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests : Play
{
	/// <summary>
	/// Returns the label text of a named child of a level button, such as "LVL" or "SCORE". It
	/// throws if the button or the child is missing from the current scene.
	/// </summary>
	static string Part(int level, string part)
	{
		return GameObject.Find("LevelButton_" + level).transform.Find(part).GetComponent<UILabel>().text;
	}

	/// <summary>
	/// A level counts as locked while its button's "Lock" child is active.
	/// </summary>
	static bool Locked(int level)
	{
		return GameObject.Find("LevelButton_" + level).transform.Find("Lock").gameObject.activeSelf;
	}

	[Fact]
	public void BrowseShowsTheAreaAndItsButtonsAndSwitchesAreas()
	{
		Assert.Equal("0", Text("MoneyLabel"));
		Assert.Equal("30levels  to unlock", Text("LTU1"));
		Assert.Equal("40levels  to unlock", Text("LTU2"));
		Assert.Equal("25", Part(25, "LVL"));
		Assert.Equal("0000", Part(1, "SCORE"));
		Assert.False(Locked(1));
		Assert.True(Locked(2));

		// These save fields are set before Window_2 is clicked, so the refresh on switching areas
		// uses them. The score 42 should then show as "0042", and with 3 levels unlocked, level 4
		// should stay locked.
		Saves.Area_2_LevelsUnlocked = 3;
		Saves.Area_2_Level_2_Score = 42;
		Run("click Window_2");
		Assert.Equal(2, Saves.PlayArea);
		Assert.Equal("Picture_2", Get<UITexture>("BackgroundPicture").mainTexture.name);
		Assert.Equal("0042", Part(2, "SCORE"));
		Assert.False(Locked(3));
		Assert.True(Locked(4));
	}

	[Fact]
	public void ScoresArePaddedToFourDigits()
	{
		// A score of 7 shows as "0007" and 420 as "0420". 12345 already has five digits and is
		// shown whole, so padding only ever widens a score.
		Saves.Area_1_Level_1_Score = 7;
		Saves.Area_1_Level_2_Score = 420;
		Saves.Area_1_Level_3_Score = 12345;
		Run("click Window_1");
		Assert.Equal("0007", Part(1, "SCORE"));
		Assert.Equal("0420", Part(2, "SCORE"));
		Assert.Equal("12345", Part(3, "SCORE"));
	}

	[Fact]
	public void ReachingATotalOpensTheNextAreaOnceAndWritesTheSave()
	{
		// This gives 32 unlocked levels across areas 1 and 2. Clicking Window_3 should then open
		// area 3 with 1 level, write that value to PlayerPrefs and clear the LTU1 label.
		Saves.Area_1_LevelsUnlocked = 20;
		Saves.Area_2_LevelsUnlocked = 12;
		Run("click Window_3");
		Assert.Equal(1, Saves.Area_3_LevelsUnlocked);
		Assert.Equal(1, PlayerPrefs.GetInt("Area_3_LevelsUnlocked"));
		Assert.Equal("", Text("LTU1"));
		Assert.Equal("10levels  to unlock", Text("LTU2"));
		Assert.False(Locked(1));

		// Raising area 3 to 10 opens area 4. The check that area 3 still holds 10 shows the unlock
		// does not reset a count that was already reached.
		Saves.Area_3_LevelsUnlocked = 10;
		Run("click Window_4");
		Assert.Equal(1, Saves.Area_4_LevelsUnlocked);
		Assert.Equal(10, Saves.Area_3_LevelsUnlocked);
		Assert.Equal("", Text("LTU2"));
	}

	[Fact]
	public void AnUnlockedLevelButtonLoadsItsAreaWithTheTutorialOnLevelOne()
	{
		// The 0.1 s wait lets the scene load finish before the assertions run.
		Run("click LevelButton_1", "wait 0.1");
		Assert.Equal("Area1", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("LoadSceneNumber"));
		Assert.Equal(1, PlayerPrefs.GetInt("current_lvl"));
		Assert.True(Saves.Tutorial);
		Assert.True(GameObject.Find("NGUI_Tutorial").transform.Find("Tutorial_1").gameObject.activeSelf);
	}

	[Fact]
	public void ALockedLevelDoesNothingAndOtherAreasLoadTheirOwnSceneWithoutTheTutorial()
	{
		// On a fresh save level 2 is locked, so clicking it keeps the level selection loaded.
		Run("click LevelButton_2", "wait 0.1");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Saves.Area_2_LevelsUnlocked = 2;
		Run("click Window_2", "click LevelButton_2", "wait 0.1");
		Assert.Equal("Area2", Application.loadedLevelName);
		Assert.Equal(7, PlayerPrefs.GetInt("LoadSceneNumber"));
		Assert.Equal(2, Saves.current_lvl);
		Assert.False(Saves.Tutorial);
	}

	[Fact]
	public void BackShopAndMoreGamesLeaveTheLevelSelection()
	{
		// Run returns only what these commands printed, so the open-URL message can be matched on
		// its own.
		Assert.Contains("Open URL https://example.com/more-games", Run("click more_btn"));
		Run("click Shop_btn", "wait 0.1");
		Assert.Equal("Shop", Application.loadedLevelName);
		// Scene index 2 is loaded again between checks, so the Escape key and the BackButton both
		// start from the same scene.
		Application.LoadLevel(2);
		Engine.Frame();
		Run("key Escape", "wait 0.1");
		Assert.Equal("CustomizeMenu", Application.loadedLevelName);
		Application.LoadLevel(2);
		Engine.Frame();
		Run("click BackButton", "wait 0.1");
		Assert.Equal("CustomizeMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TheFirstSceneShowsItsLoadingScreenThenTheAdAndEachSceneChangeShowsItAgain()
	{
		// These references are taken once and checked again after the later scene change, so the
		// test relies on both objects lasting through it.
		GameObject loading = LoadMaster.instance.loadingScreen, black = LoadMaster.instance.blackScreen;
		// Expected timeline: no ad request by 7.4 s, a request with the black screen on by 7.6 s,
		// and both screens off 1.5 s after that.
		Assert.DoesNotContain("Ad asked for", Run("wait 7.4"));
		Assert.True(loading.activeSelf);
		Assert.False(black.activeSelf);
		Assert.Contains("Ad asked for, none shown", Run("wait 0.2"));
		Assert.True(black.activeSelf);
		Run("wait 1.5");
		Assert.False(loading.activeSelf);
		Assert.False(black.activeSelf);

		// After a later scene change, the ad request comes within 1.5 s instead of after the long
		// first delay.
		Run("click LevelButton_1", "wait 0.1");
		Assert.True(loading.activeSelf);
		Assert.Contains("Ad asked for, none shown", Run("wait 1.5"));
		Assert.True(black.activeSelf);
		Run("wait 1.5");
		Assert.False(loading.activeSelf);
		Assert.False(black.activeSelf);
	}

	[Fact]
	public void NoAdIsAskedForWhenAdsAreDisabled()
	{
		// With DisableAds set to 1, no request is logged, but the black screen and loading screen
		// still follow their usual timing.
		PlayerPrefs.SetInt("DisableAds", 1);
		Assert.DoesNotContain("Ad asked for", Run("wait 7.6"));
		Assert.True(LoadMaster.instance.blackScreen.activeSelf);
		Run("wait 1.5");
		Assert.False(LoadMaster.instance.loadingScreen.activeSelf);
	}
}
