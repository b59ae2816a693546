/*
 * Checks a level's HUD steering wheel under three inputs: the horizontal axis and a mouse drag on
 * Windows, and touches on Android. Build sets the platform before the level starts and then finds
 * the controller on the canvas. Touch and Mouse each set one input and advance one frame, and
 * getRotation reads the turn as a fraction of 90 degrees.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The HUD's wheel on a 1000 by 560 screen: a 200 pixel square whose centre is (140, 130) from the
/// bottom left, as touches and the mouse count, or (140, 430) from the top left, as GUI draws.
/// </summary>
public class SteeringTests : SceneTest {
	SteeringController wheel;

	void Build (RuntimePlatform platform) {
		Application.platform = platform;
		Level ();
		wheel = Find<SteeringController> ("Canvas");
	}

	void Touch (int finger, TouchPhase phase, float x, float y) {
		Input.touches.Clear ();
		Input.touches.Add (new Touch { fingerId = finger, phase = phase, position = new Vector2 (x, y) });
		PlayerLoop.Frame ();
	}

	void Mouse (float x, float y) {
		Input.mousePosition = new Vector3 (x, y, 0);
		PlayerLoop.Frame ();
	}

	[Fact]
	public void OnWindowsTheHorizontalAxisTurnsTheWheelWithinItsRange () {
		Build (RuntimePlatform.WindowsEditor);
		Input.axes["Horizontal"] = 1;
		PlayerLoop.Frame ();
		// One frame of full axis turns the wheel 8 of 90 degrees. A second later it holds at the
		// limit and is drawn rotated 90 degrees about its centre in GUI coordinates.
		Assert.Equal (8 / 90f, wheel.getRotation (), 0.001f);
		PlayerLoop.Run (1);
		Assert.Equal (1, wheel.getRotation ());
		GUI.Drawing drawn = Assert.Single (GUI.drawn);
		Assert.Same (wheel.text, drawn.image);
		Assert.Equal (90, drawn.angle);
		Assert.Equal (new Vector3 (140, 430, 0).ToString (), ((Vector3)drawn.pivot).ToString ());
	}

	[Fact]
	public void OnWindowsAMouseDragAroundTheCentreTurnsItAndReleasedItTurnsBack14DegreesAFrame () {
		Build (RuntimePlatform.WindowsEditor);
		Input.mouseHeld[0] = Input.mouseDown[0] = true;
		// The drag starts 100 pixels above the centre, at the wheel's top edge.
		Mouse (140, 230);
		Mouse (200, 210);
		Mouse (240, 130);
		// This comes to about 36.87 degrees, or 0.41 of the range.
		float turned = 90 - Mathf.Atan2 (80, 60) * 180 / Mathf.PI;
		Assert.Equal (turned / 90, wheel.getRotation (), 0.001f);
		Input.mouseHeld[0] = false;
		Input.mouseUp[0] = true;
		PlayerLoop.Frame ();
		// On release, one frame takes 14 degrees off, leaving 22.87 degrees, about 0.254.
		Assert.Equal ((turned - 14) / 90, wheel.getRotation (), 0.001f);
		PlayerLoop.Run (0.1f);
		Assert.Equal (0, wheel.getRotation ());
	}

	[Fact]
	public void OnATouchScreenOnlyATouchThatBeginsInsideTheWheelTurnsIt () {
		Build (RuntimePlatform.Android);
		// (800, 300) lies outside the square, which spans 40 to 240 in x and 30 to 230 in y, so
		// this finger is ignored even after it moves onto the wheel.
		Touch (1, TouchPhase.Began, 800, 300);
		Touch (1, TouchPhase.Moved, 200, 200);
		Touch (1, TouchPhase.Moved, 230, 160);
		Assert.Equal (0, wheel.getRotation ());
		// (140, 220) is inside the square, 90 pixels above the centre.
		Touch (2, TouchPhase.Began, 140, 220);
		Touch (2, TouchPhase.Moved, 200, 200);
		Touch (2, TouchPhase.Moved, 230, 160);
		Assert.True (wheel.getRotation () > 0.4f);
	}
}
