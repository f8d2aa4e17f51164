/*
 * Checks the forklift level, where the vehicle must carry a crate into its spot, and the
 * flashback. The flashback winds the car and the score back along recorded positions and then lets
 * play go on from there. The tests drive the level with Run's put, slide and click steps and read
 * the state of the vehicle, the HUD and the flashback.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ForkliftFlashbackTests : Play
{
	[Fact]
	public void TheForkliftCarriesTheCrateIntoTheSpotAndParksIt()
	{
		Open(1, 2);
		Assert.Equal(3, Car.CarMode);
		// Exactly one of the five box holders is shown.
		Assert.Single(Enumerable.Range(1, 5), i => Shown("BoxHolder_" + i));
		ArrowPointsAt("PlayerCrate");
		Vector3 start = At("PlayerCrate");
		ParkingSpot forklift = Car.TempCar.GetComponent<ParkingSpot>();

		Run("put PlayerCrate Fork", "wait 0.3");
		Assert.True(forklift.ForkLiftCarryingPackage);
		ArrowPointsAt("parking_spot_1_1");
		Run("put PlayerCrate parking_spot_1_1", "wait 0.5");
		Assert.False(forklift.ForkLiftCarryingPackage);
		Assert.True(forklift.ObjectParked);
		Assert.Equal("3", Text("TimeLabel"));
		Run("wait 3");
		Assert.Equal(1, Car.TimesParked);
		// After the three-second count the crate is back where it started, and the vehicle is
		// Vehicle_0 again in car mode 0.
		Assert.Equal(start, At("PlayerCrate"));
		Assert.False(forklift.ObjectParked);
		Assert.Equal(0, Car.CarMode);
		Assert.Equal("Vehicle_0", Car.TempCar.name);
		Assert.False(Shown("Vehicle_3"));
	}

	[Fact]
	public void TheForksRayStopsThemOverAnythingButTheSpotsMarksAndCoins()
	{
		Open(1, 2);
		HUD_CameraScript hud = Get<HUD_CameraScript>("UI Root");
		Run("put Fork PlayerCrate", "wait 0.1");
		// Over the crate or HIT1 the forks are stopped, but over a spot mark or a coin they are
		// not.
		Assert.True(hud.ForkLiftPrevention);
		Run("put Fork HIT1", "wait 0.1");
		Assert.True(hud.ForkLiftPrevention);
		Run("put Fork CarSpot", "wait 0.1");
		Assert.False(hud.ForkLiftPrevention);
		Run("put Fork PickUpCoin", "wait 0.1");
		Assert.False(hud.ForkLiftPrevention);
	}

	[Fact]
	public void FlashbackPutsTheVehicleAndScoreBackAndDrivesOnFromThere()
	{
		Open(1);
		Run("drive PickUpCoin", "wait 1.5", "drive parking_spot_1_0", "wait 1.5");
		FlashBackScript flashback = Car.TempCar.GetComponent<FlashBackScript>();
		// Assert.Contains and Assert.Equal compare Vector3 values through Equals, which this
		// struct does not override. The fields must therefore match exactly, not just within the
		// tolerance of ==.
		Assert.Contains(new Vector3(0, 0, 10), flashback.FlashBackPositionList);
		Run("click FlashBack_btn", "wait 0.1");
		Assert.True(Camera.main.GetComponent<GrayscaleEffect>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("ActivateFlashBack"));
		// Sliding to 0.95 lands on the position and score saved after the star. Sliding to 0.5
		// lands on the earlier ones, with z at -30 and a score of 0.
		Run("slide 0.95", "wait 0.2");
		Assert.Equal(new Vector3(0, 0, 10), Car.TempCar.transform.position);
		Assert.Equal(100, Saves.current_score);
		Run("slide 0.5", "wait 0.2");
		Assert.Equal(new Vector3(0, 0, -30), Car.TempCar.transform.position);
		Assert.Equal(0, Saves.current_score);

		Run("click FlashBack_btn", "wait 0");
		Assert.False(Camera.main.GetComponent<GrayscaleEffect>().enabled);
		Assert.True(Car.FlashBackDrive);
		Run("wait 0.3");
		Assert.False(Car.FlashBackDrive);

		Run("drive Barrier", "wait 0.1");
		Assert.Equal(At("Barrier"), flashback.FlashBackPositionList.Last());
		Run("wait 1");
		Assert.Equal(RigidbodyConstraints.FreezeAll, Car.TempCar.rigidbody.constraints);
		Run("click FlashBack_btn", "wait 0.1", "click FlashBack_btn", "wait 0.1");
		// Opening and closing the flashback while the car is frozen leaves 31 entries, each equal
		// to where the car now stands.
		Assert.Equal(31, flashback.FlashBackPositionList.Count);
		Assert.All(flashback.FlashBackPositionList, p => Assert.Equal(Car.TempCar.transform.position, p));
	}
}
