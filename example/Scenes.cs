using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the game's scenes hold: the objects, the real scripts on them and the
/// fields an inspector would set. Other levels' scenes are not built.
/// </summary>
public static class Scenes {

	static readonly string[] buildOrder = { "MainMenu", "LevelSelection", "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10" };

	/// <summary>
	/// Registers the scenes in build order and builds each one when it loads.
	/// </summary>
	public static void Register () {
		PlayerLoop.scenes.AddRange (buildOrder);
		PlayerLoop.buildScene = Build;
	}

	static void Build (string name) {
		if (name == "MainMenu") {
			MainMenu ();
		} else if (name == "LevelSelection") {
			LevelSelection ();
		} else if (name == "Level2") {
			Level2 ();
		}
	}

	/// <summary>
	/// An object named name, active or not, below parent when one is given.
	/// </summary>
	public static GameObject Make (string name, bool active = true, GameObject parent = null) {
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// An active sound object whose AudioSource is on or off.
	/// </summary>
	public static GameObject Sound (string name, bool on) {
		GameObject go = Make (name);
		go.AddComponent<AudioSource> ().enabled = on;
		return go;
	}

	static GameObject Ads () {
		GameObject go = Make ("ADMOB");
		go.AddComponent<AndroidGoogleAdsExample> ();
		return go;
	}

	static void MainMenu () {
		UIMainMenuController menu = Make ("Canvas").AddComponent<UIMainMenuController> ();
		menu.MainPanel = Make ("MainPanel");
		menu.btnSound = Sound ("BtnSound", true);
		menu.SoundCross = Make ("SoundCross");
		menu.exitPanel = Make ("ExitPanel", false);
		menu.ADmob = Ads ();
		Make ("AudioListener").AddComponent<AudioListnerController> ();
	}

	static void LevelSelection () {
		UILevelSelection ui = Make ("Canvas").AddComponent<UILevelSelection> ();
		ui.truck = Make ("Truck");
		ui.btnSound = Sound ("BtnSound", true);
		ui.ADMOB = Ads ();
		ui.loading = Make ("Loading");
		ui.lock2 = Make ("Lock2");
		ui.lock3 = Make ("Lock3");
		ui.lock4 = Make ("Lock4");
		ui.lock5 = Make ("Lock5");
		ui.lock6 = Make ("Lock6");
		ui.lock7 = Make ("Lock7");
		ui.lock8 = Make ("Lock8");
		ui.lock9 = Make ("Lock9");
		ui.lock10 = Make ("Lock10");
	}

	/// <summary>
	/// A parking bay centred at z on the road ahead, with its four edge triggers. The first bay's
	/// edges are tagged Front, Back, Left and Right; a later bay's are named with suffix instead.
	/// </summary>
	public static GameObject Bay (string name, float z, string suffix, bool active = true) {
		GameObject bay = Make (name, active);
		bay.transform.position = new Vector3 (0, 0, z);
		string[] sides = { "Front", "Back", "Left", "Right" };
		Vector3[] offsets = { new Vector3 (0, 0, 5), new Vector3 (0, 0, -5), new Vector3 (-2.5f, 0, 0), new Vector3 (2.5f, 0, 0) };
		for (int i = 0; i < 4; i++) {
			GameObject edge = Make (sides[i] + suffix, true, bay);
			edge.transform.localPosition = offsets[i];
			edge.AddComponent<Collider> ();
			if (suffix == "") {
				edge.tag = sides[i];
			}
		}
		return bay;
	}

	/// <summary>
	/// What every level holds: the camera, the sound objects, the truck, the arrow pointing at the
	/// first bay and the HUD. Returns the truck, for the level's parking script.
	/// </summary>
	public static GameObject Level () {
		GameObject camera = Sound ("Main Camera", true);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		// These sound when a script enables them, but HealthBar plays the hit sound, so it is on.
		Sound ("TruckHit", true);
		foreach (string sound in new[] { "PickupWeapons", "TruckLife", "TroopDies", "TimeOver", "LevelFailSound", "TroopsLoading" }) {
			Sound (sound, false);
		}

		GameObject truck = Make ("Army Truck 2");
		Make ("MilitaryTruckBody", true, truck);
		Make ("FR", true, truck);
		Make ("FL", true, truck);
		truck.AddComponent<Rigidbody> ();

		VehicleCamera view = camera.AddComponent<VehicleCamera> ();
		view.target = truck.transform;
		view.Angle = 27.95f;
		view.height = 2f;
		view.distance = 24.73f;

		Make ("Arrow").AddComponent<TargetScript> ().target = Bay ("Parking1", 30, "").transform;

		UINController hud = Make ("Canvas").AddComponent<UINController> ();
		hud.RaceSound = Sound ("RaceSound", true);
		hud.RaceSound.SetActive (false);
		hud.cameraView = Make ("CameraView", false);
		hud.ADMOB = Ads ();
		hud.levelCompleteSound = Sound ("LevelCompleteSound", false);
		hud.levelFailSound = Sound ("LevelFail", false);
		hud.BtnSound = Sound ("BtnSound", true);
		hud.PausePanel = Make ("PausePanel", false);
		hud.CompletePanel = Make ("CompletePanel", false);
		hud.FailPanel = Make ("FailPanel", false);
		hud.GamePanel = Make ("GamePanel");
		hud.BriefScreen = Make ("BriefScreen", false);
		hud.L1 = Make ("L1", false, hud.BriefScreen);
		hud.L2 = Make ("L2", false, hud.BriefScreen);
		hud.L3 = Make ("L3", false, hud.BriefScreen);
		hud.L4 = Make ("L4", false, hud.BriefScreen);
		hud.L5 = Make ("L5", false, hud.BriefScreen);
		hud.L6 = Make ("L6", false, hud.BriefScreen);
		hud.L7 = Make ("L7", false, hud.BriefScreen);
		hud.L8 = Make ("L8", false, hud.BriefScreen);
		hud.L9 = Make ("L9", false, hud.BriefScreen);
		hud.L10 = Make ("L10", false, hud.BriefScreen);

		TimeController timer = hud.gameObject.AddComponent<TimeController> ();
		timer.timerText = Make ("Timer", true, hud.GamePanel).AddComponent<Text> ();
		timer.minuites = 2;

		SteeringController wheel = hud.gameObject.AddComponent<SteeringController> ();
		wheel.orthoCamera = Make ("GUI Camera").AddComponent<Camera> ();
		wheel.text = new Texture2D (256, 256);
		wheel.maxRotation = 90;

		TruckController drive = truck.AddComponent<TruckController> ();
		drive.controls = hud;
		drive.steering = wheel;
		truck.AddComponent<HealthBar> ().hbar = Make ("HealthBar", true, hud.GamePanel).AddComponent<Image> ();
		return truck;
	}

	static void Level2 () {
		ParkingLevel2 parking = Level ().AddComponent<ParkingLevel2> ();
		parking.parking2 = Bay ("Parking2", 60, "1", false);
		parking.weapons1 = Make ("Weapons1");
		parking.weapons2 = Make ("Weapons2", false);
		parking.weapons3 = Make ("Weapons3", false);
	}
}
