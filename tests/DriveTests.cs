using UnityEngine;
using Xunit;

public class DriveTests : SceneTest {
	GameObject truck;
	UINController hud;

	/// <summary>
	/// On Windows, where the Horizontal axis turns the steering wheel.
	/// </summary>
	public DriveTests () {
		// The platform is set before the level loads.
		Application.platform = RuntimePlatform.WindowsEditor;
		truck = Level ();
		hud = Find<UINController> ("Canvas");
	}

	[Fact]
	public void RaceDrivesTheTruckForwardAndReleasingItStops () {
		hud.OnRaceClickDown ();
		PlayerLoop.Run (1);
		Assert.Equal (10, truck.transform.position.z, 0.5f);
		hud.OnRaceClickUp ();
		PlayerLoop.Run (1);
		// About 10 units after a second of race, and still about 10 a second after release, so
		// letting go stops the truck at once rather than letting it coast.
		Assert.Equal (10, truck.transform.position.z, 0.5f);
		Assert.Equal (0, truck.transform.position.x, 0.01f);
	}

	[Fact]
	public void BrakeDrivesItBack () {
		hud.OnBreakClickDown ();
		PlayerLoop.Run (1);
		Assert.Equal (-10, truck.transform.position.z, 0.5f);
	}

	[Theory]
	[InlineData ("button", true)]
	[InlineData ("button", false)]
	[InlineData ("wheel", true)]
	[InlineData ("wheel", false)]
	[InlineData ("accelerometer", true)]
	[InlineData ("accelerometer", false)]
	public void EachSteeringInputTurnsTheTruckOnlyWhileItsSettingIsOn (string input, bool settingOn) {
		if (input == "button") {
			GamePlayValues.isButtonsConrtol = settingOn;
			hud.OnRightClickDown ();
		} else if (input == "wheel") {
			GamePlayValues.isSteeringConrtol = settingOn;
			Input.axes["Horizontal"] = 1;
		} else {
			GamePlayValues.isAccelerometerConrtol = settingOn;
			Input.acceleration = new Vector3 (1, 0, 0);
		}
		hud.OnRaceClickDown ();
		PlayerLoop.Run (1);
		// An x past 1 after one second counts as a turn. With the setting off, the same input must
		// leave x at 1 or less.
		Assert.Equal (settingOn, truck.transform.position.x > 1);
	}

	[Fact]
	public void ATruckLockedForLoadingStaysWhereItIs () {
		truck.GetComponent<Rigidbody> ().isKinematic = true;
		hud.OnRaceClickDown ();
		hud.OnRightClickDown ();
		PlayerLoop.Run (1);
		// A kinematic truck neither moves nor turns under race and right: z stays exactly 0 and
		// forward keeps no x.
		Assert.Equal (0, truck.transform.position.z);
		Assert.Equal (0, truck.transform.forward.x);
	}
}
