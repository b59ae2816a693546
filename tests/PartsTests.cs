/*
 * Checks the example's vehicle parts on scenes built in code: a skid mark's lifetime and fade,
 * where the suspension places a wheel mesh, and the ball's camera-relative push and jump. Each
 * test sets objects or inputs, advances the engine's loop by frames or seconds, and then asserts
 * on colours, transforms or velocities. The ball tests share the ball field, which Ball sets and
 * Push reads.
 */
using System.Reflection;
using UnityEngine;
using UnitySampleAssets.Vehicles.Ball;
using Xunit;

public class PartsTests : SceneTest {

	/// <summary>
	/// With a second to persist and one to fade, a mark left on for three seconds would be gone by
	/// then if its parent did not keep it.
	/// </summary>
	[Fact]
	public void ASkidMarkStaysWhileAttachedThenKeepsItsColourFadesAndIsDestroyed () {
		SkidTrail mark = Scenes.Make ("Skid", true, Scenes.Make ("Wheel")).AddComponent<SkidTrail> ();
		Material material = mark.gameObject.AddComponent<Renderer> ().material;
		// Both times are private, so reflection sets them to one second each. After detaching, the
		// mark should stay opaque for one second and then fade over the next.
		typeof (SkidTrail).GetField ("persistTime", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (mark, 1f);
		typeof (SkidTrail).GetField ("fadeDuration", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (mark, 1f);
		PlayerLoop.Run (3);
		Assert.Equal (1, material.color.a);
		mark.transform.parent = null;
		PlayerLoop.Run (0.9f);
		Assert.Equal (1, material.color.a);
		PlayerLoop.Run (0.6f);
		// At 1.5 seconds after detaching it is halfway through the one-second fade, so alpha is
		// near 0.5 while red is unchanged.
		Assert.Equal (0.5f, material.color.a, 0.05f);
		Assert.Equal (1, material.color.r);
		Assert.NotNull (GameObject.Find ("Skid"));
		// At 2.1 seconds the fade has ended and the object is gone.
		PlayerLoop.Run (0.6f);
		Assert.Null (GameObject.Find ("Skid"));
	}

	[Fact]
	public void TheWheelMeshSitsAtItsRestPositionMovedUpByTheSpring () {
		GameObject ground = Scenes.Make ("Ground");
		ground.AddComponent<Collider> ();
		ground.transform.localScale = new Vector3 (100, 1, 100);
		// A unit-high box centred at -0.5 puts the ground's top at 0, where the 0.5-radius wheel
		// at 0.5 just touches, so the mesh sits at 0.
		ground.transform.position = new Vector3 (0, -0.5f, 0);
		Wheel wheel = Scenes.Make ("Wheel").AddComponent<Wheel> ();
		wheel.transform.position = new Vector3 (0, 0.5f, 0);
		wheel.radius = 0.5f;
		wheel.suspensionTravel = 0.2f;
		Suspension mesh = Scenes.Make ("Mesh", true, wheel.gameObject).AddComponent<Suspension> ();
		mesh.transform.localPosition = Vector3.zero;
		mesh.wheel = wheel;
		PlayerLoop.Run (0.1f);
		Assert.Equal (0, mesh.transform.localPosition.y, 0.001f);
		ground.transform.position = new Vector3 (0, -0.4f, 0);
		PlayerLoop.Run (0.1f);
		Assert.Equal (0.1f, mesh.transform.localPosition.y, 0.001f);
		// A top at 0.4 would lift the mesh by 0.4, but the lift stops at the 0.2 travel.
		ground.transform.position = new Vector3 (0, -0.1f, 0);
		PlayerLoop.Frame ();
		Assert.Equal (0.2f, mesh.transform.localPosition.y, 0.001f);
		// With no ground the mesh hangs at full travel, 0.2 below rest.
		ground.SetActive (false);
		PlayerLoop.Frame ();
		Assert.Equal (-0.2f, mesh.transform.localPosition.y, 0.001f);
	}

	Rigidbody ball;

	void Ball () {
		GameObject go = Scenes.Make ("Ball");
		ball = go.AddComponent<Rigidbody> ();
		go.AddComponent<Ball> ();
		go.AddComponent<BallUserControl> ();
	}

	/// <summary>
	/// The push of one physics step on the input as it is now.
	/// </summary>
	Vector3 Push () {
		// The first frame lets the current input take effect, and the second frame is the one
		// measured.
		PlayerLoop.Frame ();
		Vector3 before = ball.velocity;
		PlayerLoop.Frame ();
		return ball.velocity - before;
	}

	[Fact]
	public void TheBallMovesRelativeToTheMainCameraNoFasterOnADiagonal () {
		GameObject camera = Scenes.Make ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		// Yaw 90 points the camera along world x and turns its right to world -z. Forward input
		// should push along x despite the pitch, and forward plus right should push with z equal
		// to -x.
		camera.transform.rotation = Quaternion.Euler (30, 90, 0);
		Ball ();
		Input.axes["Vertical"] = 1;
		Vector3 straight = Push ();
		Assert.Equal (1, straight.normalized.x, 0.001f);
		Input.axes["Horizontal"] = 1;
		Vector3 diagonal = Push ();
		Assert.Equal (straight.magnitude, diagonal.magnitude, 0.001f);
		Assert.Equal (-diagonal.x, diagonal.z, 0.001f);
	}

	[Fact]
	public void WithNoMainCameraTheBallMovesAlongTheWorldsAxes () {
		Ball ();
		Input.axes["Vertical"] = 1;
		Assert.Equal (1, Push ().normalized.z, 0.001f);
	}

	[Fact]
	public void AHeldJumpIsPassedOnForOnePhysicsStep () {
		Ball ();
		PlayerLoop.Frame ();
		// Two physics steps a frame, so a jump kept past its step would push twice.
		Time.timeScale = 2;
		Input.buttons.Add ("Jump");
		PlayerLoop.Frame ();
		Input.buttons.Clear ();
		PlayerLoop.Run (0.1f);
		Assert.Equal (2, ball.velocity.y);
	}
}
