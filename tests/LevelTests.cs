/*
 * Tests for play inside the area scenes. Open goes from the level selection into a level, "drive"
 * commands put the car on a parking spot, and waits move time forward. The checks cover the reset
 * of save fields at level start, the parking countdown in TimeLabel, the construction sequence
 * with its sand drop and raised road sets, level completion, the level generator and the fading
 * finish spot. Spots are named parking_spot_<level>_<index>. A road set at height -100 is one that
 * the current stage has not raised.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Reads the local y of child Set_&lt;set&gt; under Road_&lt;road&gt;.
	/// </summary>
	static float Height(int road, int set)
	{
		return GameObject.Find("Road_" + road).transform.Find("Set_" + set).localPosition.y;
	}

	[Fact]
	public void LevelStartResetsTheLevelAndShowsTheFirstSpot()
	{
		// Flags and counters are dirtied before Open, so the assertions show that level start
		// clears them.
		Saves.Area_1_LevelsUnlocked = 2;
		Saves.level_comp = Saves.level_failed = Saves.Pause = true;
		Saves.StarsCollected = 3;
		Saves.current_score = 500;
		Open(2);
		Assert.False(Saves.level_comp || Saves.level_failed || Saves.Pause);
		Assert.Equal(0, Saves.StarsCollected);
		Assert.Equal(0, Saves.current_score);
		Assert.Null(GameObject.Find("HealthBar"));
		Assert.Null(GameObject.Find("HealthText"));
		Assert.Equal("", Text("TimeLabel"));
		Assert.Equal(0, PlayerPrefs.GetInt("TimesParked"));
		Assert.Equal(2, PlayerPrefs.GetInt("current_lvl"));
		// Heights are compared with exact float equality, so set positions must match exactly.
		Assert.Equal(25.70553f, Height(6, 0));
		Assert.Equal(-100f, Height(1, 1));
		Assert.Equal("Vehicle_0", Car.TempCar.name);
		Assert.True(Shown("parking_spot_2_1"));
		Assert.False(Shown("parking_spot_2_0") || Shown("parking_spot_2_2") || Shown("parking_spot_1_1"));
		ArrowPointsAt("parking_spot_2_1");
	}

	[Fact]
	public void ParkingTwiceRunsTheConstructionAndCompletesTheLevel()
	{
		Saves.Area_1_LevelsUnlocked = 2;
		Open(2);
		// HasSand is shown before parking, so the test can see the construction hide it.
		Get<MeshRenderer>("HasSand").enabled = true;
		// Countdown: 1 s on the spot shows 2 and 2 s shows 1. By 3.5 s the park counts, the finish
		// sound plays, and play pauses for the construction while the car is moved to (20, 0, 0).
		Run("drive parking_spot_2_1", "wait 1");
		Assert.Equal("2", Text("TimeLabel"));
		Run("wait 1");
		Assert.Equal("1", Text("TimeLabel"));
		string log = Run("wait 1.5");
		Assert.Contains("Sound FinishSound", log);
		Assert.Equal(1, Car.TimesParked);
		Assert.Equal(1, PlayerPrefs.GetInt("TimesParked"));
		Assert.True(Saves.Pause);
		Assert.True(Get<HUD_CameraScript>("UI Root").ConstructionAnimation);
		Assert.Equal(new Vector3(20, 0, 0), Car.TempCar.transform.position);
		Assert.Equal(new Vector3(1.145088f, 0, -49.0721f), At("SandDropPrefab(Clone)"));
		Run("wait 1");
		Assert.False(Shown("HasSand"));
		Assert.Equal(25.19418f, Height(1, 1));
		Run("wait 1");
		Assert.False(Saves.Pause);
		Assert.True(Shown("parking_spot_2_2"));
		Assert.False(Shown("parking_spot_2_1"));
		ArrowPointsAt("parking_spot_2_2");

		// The second park on level 2 completes the level, unlocking level 3 (2 becomes 3) and
		// spawning a sand pickup. Two seconds later HasSand shows again, is stored as 1 and
		// GotoFinish is set.
		Run("drive parking_spot_2_2", "wait 3.5");
		Assert.True(Saves.level_comp);
		Assert.Equal(3, Saves.Area_1_LevelsUnlocked);
		Assert.Equal(new Vector3(19.80067f, 1, -74.15142f), At("SandPickupPrefab(Clone)"));
		Run("wait 2");
		Assert.True(Shown("HasSand"));
		Assert.Equal(1, PlayerPrefs.GetInt("HasSand"));
		Assert.True(Get<HUD_CameraScript>("UI Root").GotoFinish);
		Assert.False(Saves.Pause);

		// Back in the level selection, level 3's lock is hidden, which confirms the unlock carried
		// over.
		Run("click Pause_btn", "click select_btn", "wait 0.1");
		Assert.False(GameObject.Find("LevelButton_3").transform.Find("Lock").gameObject.activeSelf);
	}

	[Fact]
	public void DrivingFasterHoldsTheCountAndLeavingClearsIt()
	{
		Saves.Area_1_LevelsUnlocked = 2;
		Open(2);
		Run("drive parking_spot_2_1", "wait 1.5");
		// A velocity of 2 along x holds the count at 2 and no park is counted. Driving to another
		// spot clears the label, and returning restarts the count, which shows 3 after 0.5 s.
		Car.TempCar.rigidbody.velocity = new Vector3(2, 0, 0);
		Run("wait 2");
		Assert.Equal("2", Text("TimeLabel"));
		Assert.Equal(0, Car.TimesParked);
		Run("drive parking_spot_2_0");
		Assert.Equal("", Text("TimeLabel"));
		Run("drive parking_spot_2_1", "wait 0.5");
		Assert.Equal("3", Text("TimeLabel"));
	}

	[Fact]
	public void LevelOneMovesNothingOnItsFirstParkAndPicksUpOnItsSecond()
	{
		// On level 1, the first park does not pause play or drop sand. Only the second park pauses
		// play and spawns the pickup.
		Open(1);
		Run("drive parking_spot_1_1", "wait 3.2");
		Assert.Equal(1, Car.TimesParked);
		Assert.False(Saves.Pause);
		Assert.Null(GameObject.Find("SandDropPrefab(Clone)"));
		Run("drive parking_spot_1_2", "wait 3.5");
		Assert.True(Saves.Pause);
		Assert.Equal(new Vector3(12.75184f, 0, -40.66886f), At("SandPickupPrefab(Clone)"));
	}

	[Fact]
	public void TheGeneratorPlacesSpotsCoinsAndTheTrailerThenSwitchesItselfOff()
	{
		Open(1);
		LevelGenerator generator = Get<LevelGenerator>("LevelGenerator");
		// The tick command sets CreateLevelsNOW, and the assertion checks that the generator
		// clears the flag once it has run.
		Run("tick LevelGenerator CreateLevelsNOW", "wait 0.1");
		Assert.False(generator.CreateLevelsNOW);
		Vector3[] carSpots = GameObject.FindGameObjectsWithTag("CarSpot").Select(o => o.transform.position).ToArray();
		Vector3[] truckSpots = GameObject.FindGameObjectsWithTag("TruckSpot").Select(o => o.transform.position).ToArray();
		// For generated level 26: spot 0 sits on a car spot. The trailer lowered by 0.8333 sits on
		// a truck spot, and spot 1 lies 2.3 units behind the trailer along its rotation. Spot 2
		// sits on a truck spot under ParkingSpots.
		Assert.Contains(At("parking_spot_26_0"), carSpots);
		Transform trailer = GameObject.Find("LevelObjects_26").transform.Find("TruckTrailerPrefab(Clone)");
		Assert.Contains(trailer.position - new Vector3(0, 0.8333f, 0), truckSpots);
		Assert.Equal(trailer.position + trailer.rotation * Vector3.back * 2.3f, At("parking_spot_26_1"));
		Assert.Contains(At("parking_spot_26_2"), truckSpots);
		Assert.Equal("ParkingSpots", Host.Lookup("parking_spot_26_2").transform.parent.name);
		// Exactly four Coin objects are direct children of LevelObjects_26, and each one sits on a
		// CoinSpot.
		Transform[] coins = GameObject.Find("LevelObjects_26").transform.Cast<Transform>().Where(t => t.name == "Coin").ToArray();
		Assert.Equal(4, coins.Length);
		Assert.All(coins, c => Assert.Contains(c.position, GameObject.FindGameObjectsWithTag("CoinSpot").Select(o => o.transform.position)));
	}

	[Fact]
	public void TheGeneratorUsesEachCarSpotOnceALevel()
	{
		Open(1);
		LevelGenerator generator = Get<LevelGenerator>("LevelGenerator");
		// With the extra objects and both truck options off and two levels generated, the six
		// spots for levels 26 and 27 must all be distinct car spots.
		generator.CreateLevelObjectsAswell = generator.SecondParkingInsideTruck = generator.thirdParkingForTruck = false;
		generator.LevelsToCreate = 2;
		Run("tick LevelGenerator CreateLevelsNOW", "wait 0.1");
		Vector3[] placed = new[] { 26, 27 }.SelectMany(l => new[] { 0, 1, 2 }.Select(n => At("parking_spot_" + l + "_" + n))).ToArray();
		Assert.Equal(6, placed.Distinct().Count());
		Assert.All(placed, p => Assert.Contains(p, GameObject.FindGameObjectsWithTag("CarSpot").Select(o => o.transform.position)));
	}

	[Fact]
	public void StreetsShowTheLevelsStageForTheAreaAndUpdateToTheNext()
	{
		// In level 9 of area 2, road 2 set 2 and road 3 set 1 start raised. UpdateStreet moves to
		// the next stage: it raises road 3 set 2 and road 4 set 1 and drops road 3 set 1 back to
		// -100.
		Saves.Area_2_LevelsUnlocked = 9;
		Open(9, 2);
		Assert.Equal(-4.673764f, Height(2, 2));
		Assert.Equal(-4.673764f, Height(3, 1));
		Assert.Equal(-100f, Height(3, 2));
		Assert.Equal(-100f, Height(1, 1));
		Car.TempCar.transform.Find("steam_roller").GetComponent<ExcavatorAnimationSwitch>().UpdateStreet();
		Assert.Equal(-4.673764f, Height(3, 2));
		Assert.Equal(-100f, Height(3, 1));
		Assert.Equal(-4.673764f, Height(4, 1));
	}

	[Fact]
	public void TheFinishSpotFadesBetweenItsBounds()
	{
		Open(1);
		Material finish = Get<MeshRenderer>("FinishSpot").material;
		float low = 1, high = 0;
		// The alpha is sampled over 120 zero-length waits. Its minimum and maximum must fall near
		// 0.1 and 0.2.
		for (int i = 0; i < 120; i++)
		{
			Run("wait 0");
			low = System.Math.Min(low, finish.color.a);
			high = System.Math.Max(high, finish.color.a);
		}
		Assert.InRange(high, 0.2f, 0.203f);
		Assert.InRange(low, 0.097f, 0.1f);
	}
}
