using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : SceneTest {
	UIMainMenuController menu;

	public MenuTests () {
		Load ("MainMenu");
		menu = Find<UIMainMenuController> ("Canvas");
	}

	[Fact]
	public void SoundTogglesOnAndOffAndTheButtonOrItsCrossShows () {
		// Sound starts off here, which shows as the cross.
		Assert.True (menu.SoundCross.activeSelf);
		Assert.False (menu.btnSound.activeSelf);
		menu.OnSound ();
		PlayerLoop.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("SoundValue"));
		Assert.False (menu.SoundCross.activeSelf);
		Assert.True (menu.btnSound.activeSelf);
		menu.OnSound ();
		PlayerLoop.Frame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundValue"));
		Assert.True (menu.SoundCross.activeSelf);
		Assert.False (menu.btnSound.activeSelf);
	}

	[Fact]
	public void TheAudioListenerIsPausedWhileSoundIsOff () {
		// The listener stays paused while SoundValue is unset or 0. Setting it to 1 unpauses it on
		// the next frame.
		Assert.True (AudioListener.pause);
		PlayerPrefs.SetInt ("SoundValue", 1);
		PlayerLoop.Frame ();
		Assert.False (AudioListener.pause);
	}

	[Fact]
	public void PlayOpensLevelSelection () {
		menu.OnPlay ();
		PlayerLoop.Frame ();
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void EscapeOrTheExitButtonOpenTheExitDialogWithAnAd (bool escape) {
		if (escape) {
			// Escape is read on the next frame, as a key pressed down during that frame.
			Input.keysDown.Add (KeyCode.Escape);
		} else {
			menu.onExit ();
		}
		PlayerLoop.Frame ();
		Assert.True (menu.exitPanel.activeSelf);
		Assert.False (menu.MainPanel.activeSelf);
		Assert.Equal (1, Advertisement.shows);
		menu.OnExitNo ();
		Assert.False (menu.exitPanel.activeSelf);
		Assert.True (menu.MainPanel.activeSelf);
		// No only closes the dialog. Only Yes requests a quit.
		Assert.False (Application.quitRequested);
		menu.OnExitYes ();
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void RateUsAndMoreOpenTheirStorePages () {
		menu.RateUs ();
		menu.OnMore ();
		Assert.Equal (2, Application.openedURLs.Count);
		// Rate opens an app page and More opens a developer page.
		Assert.Contains ("details?id=", Application.openedURLs[0]);
		Assert.Contains ("developer?id=", Application.openedURLs[1]);
	}
}
