using UnityEngine;
using Xunit;

public class LevelSelectionTests : SceneTest {

	[Fact]
	public void AnUnlockedLevelLoadsItsSceneAndALockedOneNothing () {
		PlayerPrefs.SetInt ("unlockedLevels", 2);
		Load ("LevelSelection");
		// With two levels unlocked, level 3 is locked, so its button leaves the selection scene in
		// place.
		Find<UILevelSelection> ("Canvas").three ();
		PlayerLoop.Frame ();
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Find<UILevelSelection> ("Canvas").two ();
		PlayerLoop.Frame ();
		Assert.Equal ("Level2", Application.loadedLevelName);
		Assert.Equal (2, PlayerPrefs.GetInt ("levelNumber"));
	}

	/// <summary>
	/// A fresh install counts one unlocked level, and a finished game's 11 opens every level.
	/// </summary>
	[Theory]
	[InlineData (0, 1)]
	[InlineData (4, 4)]
	[InlineData (11, 11)]
	public void TheLocksFollowTheUnlockedCount (int saved, int unlocked) {
		PlayerPrefs.SetInt ("unlockedLevels", saved);
		Load ("LevelSelection");
		// A saved 0 is raised to 1 when the scene loads.
		Assert.Equal (unlocked, PlayerPrefs.GetInt ("unlockedLevels"));
		// Only levels 2 to 10 are checked for a lock.
		for (int level = 2; level <= 10; level++) {
			Assert.Equal (level > unlocked, GameObject.Find ("Lock" + level) != null);
		}
	}

	[Fact]
	public void BackReturnsToTheMainMenu () {
		Load ("LevelSelection");
		Find<UILevelSelection> ("Canvas").OnBackClick ();
		PlayerLoop.Frame ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}
}
