using UnityEngine;
using Xunit;

public class LevelSelectionTests : SceneTest {
	UILevelSelection ui;

	/// <summary>
	/// Opens LevelSelection as a load from the menu does, with its locks, click sound and ads.
	/// </summary>
	void Open (int unlockedLevels) {
		PlayerPrefs.SetInt ("unlockedLevels", unlockedLevels);
		PlayerLoop.buildScene = name => {
			if (name == "LevelSelection") {
				ui = Wire (Add<UILevelSelection> ("Canvas"));
				ui.btnSound.AddComponent<AudioSource> ();
				ui.ADMOB.AddComponent<AndroidGoogleAdsExample> ();
			}
		};
		Application.LoadLevel ("LevelSelection");
		PlayerLoop.Run (0.1f);
	}

	[Fact]
	public void AnUnlockedLevelLoadsItsSceneAndALockedOneNothing () {
		Open (2);
		ui.three ();
		PlayerLoop.Frame ();
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		ui.two ();
		PlayerLoop.Frame ();
		Assert.Equal ("Level2", Application.loadedLevelName);
		Assert.Equal (2, PlayerPrefs.GetInt ("levelNumber"));
	}
}
