using UnityEngine;
using Xunit;

public class LevelSelectionTests : SceneTest {

	[Fact]
	public void AnUnlockedLevelLoadsItsSceneAndALockedOneNothing () {
		PlayerPrefs.SetInt ("unlockedLevels", 2);
		Load ("LevelSelection");
		Find<UILevelSelection> ("Canvas").three ();
		PlayerLoop.Frame ();
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Find<UILevelSelection> ("Canvas").two ();
		PlayerLoop.Frame ();
		Assert.Equal ("Level2", Application.loadedLevelName);
		Assert.Equal (2, PlayerPrefs.GetInt ("levelNumber"));
	}
}
