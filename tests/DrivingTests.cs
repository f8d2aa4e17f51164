/*
 * Plays level scenes through Play's helpers and checks the driving rules: stars raising the score
 * and moving the tutorial on, hits with and without the health bar, the camera switching around
 * the trailer, and the timing of the guide arrow. Each test opens a level with Open and drives it
 * with Run steps. The log that Run returns holds the Debug.Log lines, such as the "Sound ..." ones
 * from PlayOneShot. The test then reads the game's static state, its components and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DrivingTests : Play
{
	[Fact]
	public void AStarAddsToTheScoreShowsTheCountAndMovesTheTutorialOn()
	{
		Open(1);
		string log = Run("drive PickUpCoin");
		Assert.Contains("Sound StarSound", log);
		// After one star the saved score reads 100, while the counter script's own field reads
		// 200. Both values are checked as they stand.
		Assert.Equal(100, Saves.current_score);
		Assert.Equal(200, Get<score_counter>("ScoreCounterScript").current_score);
		Assert.Equal("1/2", Text("CollectedStarsLabel"));
		Assert.Equal(0, PlayerPrefs.GetInt("AllCoinsCollected"));
		Assert.True(Shown("Tutorial_2"));
		Assert.Single(Engine.Objects, o => o.name == "PickUpCoin");
		Run("wait 0.1", "drive PickUpCoin", "wait 0.1");
		Assert.Equal("2/2", Text("CollectedStarsLabel"));
		Assert.Equal(2, Saves.StarsCollected);
		Assert.Equal(1, PlayerPrefs.GetInt("AllCoinsCollected"));
		Assert.True(Shown("Tutorial_3"));
		// Find sees only active objects, so this holds whether the last coin is destroyed or only
		// hidden.
		Assert.Null(GameObject.Find("PickUpCoin"));
	}

	[Fact]
	public void WithTheHealthBarEachHitCostsNineAndTheLastFailsTheLevelASecondLater()
	{
		Saves.Area_2_LevelsUnlocked = 2;
		Open(2, 2);
		ParkingSpot car = Car.TempCar.GetComponent<ParkingSpot>();
		Assert.Equal(300, Get<UITexture>("HealthBar").width);
		Assert.Contains("Sound CarCrash", Run("drive Barrier"));
		Assert.Equal(18, car.HealthAmmount);
		// The bar loses 100 per hit, going from 300 to 0 over three hits, and HealthAmmount reads
		// 18 after the first hit.
		Assert.Equal(200, Get<UITexture>("HealthBar").width);
		Run("drive parking_spot_2_0", "drive AI_Car");
		Assert.True(Get<CarAI_Basic>("AI_Car").Crashed);
		Assert.Equal(100, Get<UITexture>("HealthBar").width);
		Run("drive parking_spot_2_0", "drive Barrier", "wait 0.9");
		Assert.Equal(0, Get<UITexture>("HealthBar").width);
		Assert.False(Saves.level_failed);
		// The failure lands between 0.9 and 1.1 seconds after the last hit: it has not happened
		// after 0.9 seconds and is logged 0.2 seconds later.
		string log = Run("wait 0.2");
		Assert.Contains("Analytics Levels 2_2 Failed 0", log);
		Assert.True(car.Crashed && Saves.level_failed && Saves.Pause);
		Assert.Equal(1, Saves.TotalCarCrash);
		Assert.Equal(1, PlayerPrefs.GetInt("showadgameovern"));
	}

	[Fact]
	public void WithoutTheHealthBarAHitCrashesASecondLaterAndListedOrPausedHitsDoNothing()
	{
		Open(1);
		// Driving into the trailer, the crate or a spot is not a crash.
		Assert.DoesNotContain("CarCrash", Run("drive Trailer_1", "drive PlayerCrate", "drive parking_spot_1_0"));
		Saves.Pause = true;
		Assert.DoesNotContain("CarCrash", Run("drive Barrier", "drive parking_spot_1_0"));
		Saves.Pause = false;
		// The pref is set first so that the test can see the failure clear it to 0.
		PlayerPrefs.SetInt("showadgameovern", 1);
		Assert.Contains("Sound CarCrash", Run("drive Barrier"));
		Assert.True(Car.FlashBackCrash);
		Run("wait 0.9");
		Assert.False(Saves.level_failed);
		Run("wait 0.2");
		Assert.True(Saves.level_failed && Saves.Pause);
		Assert.False(Car.FlashBackCrash);
		Assert.Equal(1, Saves.TotalCarCrash);
		Assert.Equal(0, PlayerPrefs.GetInt("showadgameovern"));
	}

	[Fact]
	public void TheTrailerSendsTheViewToItAndLeavingItFacesTheGear()
	{
		Open(1);
		HUD_CameraScript hud = Get<HUD_CameraScript>("UI Root");
		hud.GotoFront = true;
		Run("drive Trailer_1");
		Assert.True(hud.GotoTrailerView);
		Assert.False(hud.GotoFront);
		Run("drive parking_spot_1_0");
		Assert.True(hud.GotoFront);
		Assert.False(hud.GotoTrailerView);
		Car.TempCar.GetComponent<CarController>().GearMode = 1;
		// In gear mode 1, leaving the trailer turns the view to the back instead of the front.
		Run("drive Trailer_1", "drive parking_spot_1_0");
		Assert.True(hud.GotoBack);
		Assert.False(hud.GotoFront);
	}

	[Fact]
	public void TheArrowTurnsToTheNextSpotEveryElevenFramesAndHoldsWhileAPopupIsOpen()
	{
		Open(1);
		ArrowPointsAt("parking_spot_1_1");
		Transform arrow = GameObject.Find("Arrow").transform;
		arrow.rotation = Quaternion.identity;
		int frames = 0;
		// The loop counts each "wait 0" step as one frame and stops at the first frame the arrow
		// leaves identity, or after 20 frames.
		for (; arrow.rotation.w == 1 && frames < 20; frames++)
			Run("wait 0");
		Assert.InRange(frames, 1, 12);
		arrow.rotation = Quaternion.identity;
		// Right after a turn, 0.15 seconds is about 9.6 frames of 1/64 second, which falls short
		// of the next turn. The 0.05 seconds that follow pass it.
		Run("wait 0.15");
		Assert.Equal(1, arrow.rotation.w);
		Run("wait 0.05");
		ArrowPointsAt("parking_spot_1_1");

		PlayerPrefs.SetInt("PopOpen", 1);
		arrow.rotation = Quaternion.identity;
		// With PopOpen at 1, a whole second of 64 frames goes by without a turn.
		Run("wait 1");
		Assert.Equal(1, arrow.rotation.w);
		PlayerPrefs.SetInt("PopOpen", 0);
		Run("wait 0");
		ArrowPointsAt("parking_spot_1_1");
	}
}
