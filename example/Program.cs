using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game's scripts and plays as a new user would: sound on, Play, level
/// 2, then drive, hit a wall and park in both bays. Exits 0 when the level completes, else 1.
/// </summary>
public static class Program {

	static GameObject truck;

	static int Main () {
		// What the scripts log goes to the developer's console, which the player does not see.
		Console.SetError (TextWriter.Null);
		Scenes.Register ();
		Application.LoadLevel ("MainMenu");
		PlayerLoop.Run (0.5f);
		Show ("The game starts on the main menu");

		Find<UIMainMenuController> ("Canvas").OnSound ();
		PlayerLoop.Run (0.5f);
		Show ("Sound button pressed");

		Find<UIMainMenuController> ("Canvas").OnPlay ();
		PlayerLoop.Run (0.5f);
		Show ("Play pressed");

		// Level 1's scene is not built here, so the player comes to level 2 with the save that
		// finishing level 1 leaves; on a fresh save its lock stays up and the tap loads nothing.
		Find<UILevelSelection> ("Canvas").two ();
		PlayerLoop.Run (0.5f);
		Show ("Level 2 tapped on a fresh save: it is locked");
		PlayerPrefs.SetInt ("levelNumber", 1);
		PlayerPrefs.SetInt ("unlockedLevels", 2);
		PlayerLoop.Run (0.5f);
		Find<UILevelSelection> ("Canvas").two ();
		PlayerLoop.Run (0.5f);
		truck = GameObject.Find ("Army Truck 2");
		UINController hud = Find<UINController> ("Canvas");
		hud.OnBriefing ();
		PlayerLoop.Run (0.5f);
		Show ("Level 2 picked after level 1, and its brief opened");

		hud.OnBriefCross ();
		PlayerLoop.Run (0.5f);
		Show ("Brief closed");

		hud.OnRaceClickDown ();
		PlayerLoop.Run (1);
		Show ("Race held for a second");

		truck.SendMessage ("OnCollisionEnter", new Collision (new GameObject ("Wall")));
		PlayerLoop.Run (0.5f);
		Show ("Hit a wall");

		Park (hud, "Parking1", "", 3);
		Show ("Parked in the first bay and loaded the weapons");

		Park (hud, "Parking2", "1", 2);
		Show ("Parked in the second bay");

		return GameObject.Find ("CompletePanel") != null ? 0 : 1;
	}

	/// <summary>
	/// Drives on until the truck stands in the bay, stops, raises the bay's edge triggers on the
	/// truck as physics would, and waits there for seconds.
	/// </summary>
	static void Park (UINController hud, string bay, string suffix, float seconds) {
		float z = GameObject.Find (bay).transform.position.z;
		hud.OnRaceClickDown ();
		while (truck.transform.position.z < z) {
			PlayerLoop.Frame ();
		}
		hud.OnRaceClickUp ();
		foreach (string side in new[] { "Front", "Back", "Left", "Right" }) {
			truck.SendMessage ("OnTriggerEnter", GameObject.Find (side + suffix).GetComponent<Collider> ());
		}
		PlayerLoop.Run (seconds);
	}

	static T Find<T> (string name) where T : class {
		return GameObject.Find (name).GetComponent<T> ();
	}

	/// <summary>
	/// Prints what the player sees after a step.
	/// </summary>
	static void Show (string step) {
		Console.WriteLine (step);
		Console.WriteLine ("  scene " + Application.loadedLevelName + ", unlocked levels " + PlayerPrefs.GetInt ("unlockedLevels"));
		if (Application.loadedLevelName == "MainMenu") {
			Console.WriteLine ("  sound button " + (GameObject.Find ("SoundCross") != null ? "crossed out" : "on"));
		}
		if (Application.loadedLevelName == "LevelSelection") {
			Console.WriteLine ("  level 2 " + (GameObject.Find ("Lock2") != null ? "locked" : "open"));
		}
		if (truck == null) {
			return;
		}
		GameObject shown = GameObject.Find ("Timer");
		string panel = "";
		foreach (string name in new[] { "BriefScreen", "GamePanel", "PausePanel", "FailPanel", "CompletePanel" }) {
			if (GameObject.Find (name) != null) {
				panel += " " + name;
			}
		}
		Console.WriteLine ("  truck at " + truck.transform.position + (truck.activeSelf ? "" : " (hidden)"));
		Console.WriteLine ("  timer " + (shown != null ? shown.GetComponent<Text> ().text : "hidden") + ", health " + truck.GetComponent<HealthBar> ().hbar.transform.localScale.x);
		Console.WriteLine ("  arrow points at " + Find<TargetScript> ("Arrow").target.gameObject.name + ", panel up:" + panel);
	}
}
