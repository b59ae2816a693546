using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class HudTests : SceneTest {
	GameObject truck;
	UINController hud;

	public HudTests () {
		truck = Level ();
		hud = Find<UINController> ("Canvas");
	}

	[Fact]
	public void PauseFreezesTimeSilencesTheTroopsAndHidesTheTruckAndResumeRestoresThem () {
		AudioSource troops = Find<AudioSource> ("TroopsLoading");
		// Enabled first so that pause has a sound to silence and resume has one to restore.
		troops.enabled = true;
		hud.OnPauseClick ();
		Assert.Equal (0, Time.timeScale);
		Assert.False (troops.enabled);
		Assert.False (truck.activeSelf);
		Assert.True (hud.PausePanel.activeSelf);
		hud.OnResumeClick ();
		Assert.Equal (1, Time.timeScale);
		Assert.True (troops.enabled);
		Assert.True (truck.activeSelf);
		Assert.False (hud.PausePanel.activeSelf);
	}

	[Fact]
	public void RestartReloadsTheCurrentLevel () {
		Load ("Level2");
		Find<UINController> ("Canvas").OnRaceClickDown ();
		PlayerLoop.Run (0.5f);
		Find<UINController> ("Canvas").OnRestartClick ();
		// The reload lands on the next frame. The truck back at z 0 after half a second of driving
		// shows a fresh load, not a resume.
		PlayerLoop.Frame ();
		Assert.Equal ("Level2", Application.loadedLevelName);
		Assert.Equal (0, GameObject.Find ("Army Truck 2").transform.position.z);
	}

	[Fact]
	public void MenuClearsTheResultUnfreezesTimeAndLoadsTheMainMenu () {
		GamePlayValues.isLevelFailed = true;
		// One frame with the flag set lets the fail take effect, and a fail freezes time. The menu
		// must clear the flag and set time back to 1.
		PlayerLoop.Frame ();
		hud.OnMenuClick ();
		PlayerLoop.Frame ();
		Assert.False (GamePlayValues.isLevelFailed);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void NextLoadsTheNextLevelAndStoresItsNumber () {
		PlayerPrefs.SetInt ("levelNumber", 2);
		hud.OnNextClick ();
		PlayerLoop.Frame ();
		Assert.Equal ("Level3", Application.loadedLevelName);
		// Next goes from the stored number 2 to Level3 and stores 3.
		Assert.Equal (3, PlayerPrefs.GetInt ("levelNumber"));
	}

	[Fact]
	public void TheCameraButtonSwitchesBetweenTheChaseAndCabViews () {
		Transform camera = GameObject.Find ("Main Camera").transform;
		// The chase view sits behind the truck, below z −20. The cab view moves the camera past z
		// 0 and hides the truck body.
		Assert.True (camera.position.z < -20);
		hud.OnCameraClick ();
		PlayerLoop.Frame ();
		Assert.True (camera.position.z > 0);
		Assert.Null (GameObject.Find ("MilitaryTruckBody"));
		Assert.True (hud.cameraView.activeSelf);
		hud.OnCameraClick ();
		PlayerLoop.Frame ();
		Assert.True (camera.position.z < -20);
		Assert.NotNull (GameObject.Find ("MilitaryTruckBody"));
	}

	[Fact]
	public void TheBriefShowsThisLevelsBriefAndFreezesTimeUntilItsCross () {
		PlayerPrefs.SetInt ("levelNumber", 3);
		hud.OnBriefing ();
		// Level 3 shows L3.
		Assert.True (hud.L3.activeSelf);
		Assert.Equal (0, Time.timeScale);
		hud.OnBriefCross ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (hud.BriefScreen.activeSelf);
		Assert.True (hud.GamePanel.activeSelf);
	}

	[Fact]
	public void AFailedLevelShowsTheFailPanelOnce () {
		// The main menu initialized the ads on the way in.
		Advertisement.Initialize ("");
		GamePlayValues.isLevelFailed = true;
		PlayerLoop.Run (0.5f);
		Assert.True (hud.FailPanel.activeSelf);
		Assert.False (truck.activeSelf);
		Assert.Equal (0, Time.timeScale);
		// Half a second of frames with the flag still set must show exactly one ad, not one per
		// frame.
		Assert.Equal (1, Advertisement.shows);
	}

	/// <summary>
	/// Finishing the highest unlocked level unlocks one more, so 2 of 2 gives 3. Finishing an
	/// earlier level leaves a higher count alone, so 5 stays 5.
	/// </summary>
	[Theory]
	[InlineData (2, 2, 3)]
	[InlineData (2, 5, 5)]
	public void ACompletedLevelShowsTheCompletePanelAndUnlocksTheNext (int level, int unlocked, int unlockedAfter) {
		PlayerPrefs.SetInt ("levelNumber", level);
		PlayerPrefs.SetInt ("unlockedLevels", unlocked);
		GamePlayValues.isLevelCompleted = true;
		PlayerLoop.Frame ();
		Assert.True (hud.CompletePanel.activeSelf);
		Assert.Equal (unlockedAfter, PlayerPrefs.GetInt ("unlockedLevels"));
	}
}
