using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ParkingTests : SceneTest {
	/// <summary>
	/// Edge-name suffix by bay index: bay 0's edges are plain (Front), bay 1's use 1, and bays 2
	/// and 3 use 3 and 4.
	/// </summary>
	static readonly string[] suffixes = { "", "1", "3", "4" };
	GameObject truck;

	/// <summary>
	/// A level with the parking script on its truck. Its later bays parking2 to parking4 are closed,
	/// with edges named Front1 to Right1, then 3 and 4; its cargo and soldiers are plain objects,
	/// and each soldier S1.. walks with InstantiateController and hides with AutoRotate.
	/// </summary>
	void Build (Type script) {
		truck = Level ();
		// AddComponent<T> is called through reflection because the script type is only known at
		// run time.
		Component parking = (Component)typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (script).Invoke (truck, null);
		foreach (FieldInfo f in script.GetFields ()) {
			// Only GameObject fields that are still null get a made object. Fields the script
			// already set are left alone.
			if (f.FieldType != typeof (GameObject) || f.GetValue (parking) != null) {
				continue;
			}
			// f.Name[7] is the digit after "parking", so parking2 picks suffix "1", parking3 "3"
			// and parking4 "4". These bays are made closed.
			GameObject go = f.Name.StartsWith ("parking") ? Scenes.Bay (f.Name, 0, suffixes[f.Name[7] - '1'], false) : Scenes.Make (f.Name);
			// Two-character names starting with S are the soldiers S1 to S6.
			if (f.Name.Length == 2 && f.Name[0] == 'S') {
				InstantiateController walk = go.AddComponent<InstantiateController> ();
				walk.target = new[] { truck.transform };
				// Walking and animation start off. The troops test expects the parking script to
				// switch the walk on.
				walk.enabled = false;
				go.AddComponent<Animation> ().enabled = false;
				go.AddComponent<AutoRotate> ().gcs = walk.target;
			}
			f.SetValue (parking, go);
		}
	}

	void Enter (string edge) {
		// The message goes straight to the truck's trigger handler, as if the truck had entered
		// that edge.
		truck.SendMessage ("OnTriggerEnter", GameObject.Find (edge).GetComponent<Collider> ());
	}

	/// <summary>
	/// Raises bay's four edge triggers on the truck and checks that it is locked the next frame.
	/// </summary>
	void Park (int bay) {
		foreach (string side in new[] { "Front", "Back", "Left", "Right" }) {
			Enter (side + suffixes[bay]);
		}
		PlayerLoop.Frame ();
		Assert.True (truck.GetComponent<Rigidbody> ().isKinematic);
	}

	void AssertOpens (string bay) {
		Assert.NotNull (GameObject.Find (bay));
		Assert.Equal (bay, Find<TargetScript> ("Arrow").target.gameObject.name);
		Assert.False (truck.GetComponent<Rigidbody> ().isKinematic);
	}

	/// <summary>
	/// Each bay's loading takes the seconds given, and holds the truck till it ends; the truck parks
	/// in the next bay as soon as it opens.
	/// </summary>
	[Theory]
	[InlineData (typeof (ParkingLevel2), new[] { 2f, 1.5f })]
	[InlineData (typeof (ParkingLevel4), new[] { 2f, 2f, 2f })]
	[InlineData (typeof (ParkingLevel5), new[] { 9f, 5f, 2f, 3f })]
	[InlineData (typeof (ParkingLevel6), new[] { 10f, 10f, 5f })]
	[InlineData (typeof (ParkingLevel8), new[] { 5f, 5f })]
	[InlineData (typeof (ParkingLevel9), new[] { 2f, 2f, 2f, 2f })]
	[InlineData (typeof (ParkingLevel10), new[] { 7f, 7f, 11f, 4f })]
	public void EachBayLoadsAndOpensTheNextAndTheLastCompletesTheLevel (Type script, float[] loadSeconds) {
		Build (script);
		for (int bay = 0; bay < loadSeconds.Length; bay++) {
			Park (bay);
			// Each check falls 0.1 s either side of the bay's load time. Just before, the truck is
			// still locked and the level not complete; just after, the next bay is open.
			PlayerLoop.Run (loadSeconds[bay] - 0.1f);
			Assert.False (GamePlayValues.isLevelCompleted);
			Assert.True (truck.GetComponent<Rigidbody> ().isKinematic);
			PlayerLoop.Run (0.2f);
			if (bay + 1 < loadSeconds.Length) {
				AssertOpens ("parking" + (bay + 2));
			}
		}
		Assert.True (GamePlayValues.isLevelCompleted);
	}

	[Fact]
	public void TheTroopsBoardAtTheFirstBayAndTheSecondCompletesTheLevel () {
		Build (typeof (ParkingScript));
		Park (0);
		PlayerLoop.Run (1);
		Assert.True (GameObject.Find ("S1").GetComponent<InstantiateController> ().enabled);
		for (int soldier = 1; soldier <= 6; soldier++) {
			// All six soldiers report touching the Left edge, which is what opens parking2.
			GameObject.Find ("S" + soldier).SendMessage ("OnTriggerEnter", GameObject.Find ("Left").GetComponent<Collider> ());
		}
		PlayerLoop.Frame ();
		AssertOpens ("parking2");
		Park (1);
		PlayerLoop.Run (3.6f);
		Assert.True (GamePlayValues.isLevelCompleted);
	}

	[Theory]
	[InlineData (typeof (ParkingScript))]
	[InlineData (typeof (ParkingLevel2))]
	[InlineData (typeof (ParkingLevel6))]
	[InlineData (typeof (ParkingLevel10))]
	public void LeavingAnEdgeBeforeTheBayLocksTheTruckLoadsNothing (Type script) {
		Build (script);
		foreach (string side in new[] { "Front", "Back", "Left", "Right" }) {
			Enter (side);
		}
		// Leaving one edge before the locking frame must cancel the park. 12 s outlasts every load
		// time above, the longest being 11.
		truck.SendMessage ("OnTriggerExit", GameObject.Find ("Left").GetComponent<Collider> ());
		PlayerLoop.Run (12);
		Assert.False (truck.GetComponent<Rigidbody> ().isKinematic);
		Assert.Null (GameObject.Find ("parking2"));
	}

	[Fact]
	public void ASoldierWalksToEachOfItsTargetsInTurnAtItsSpeedAndStaysAtTheLast () {
		InstantiateController soldier = Scenes.Make ("Soldier").AddComponent<InstantiateController> ();
		soldier.speed = 5;
		soldier.target = new[] { Scenes.Make ("Door").transform, Scenes.Make ("Seat").transform };
		soldier.target[0].position = new Vector3 (0, 0, 10);
		soldier.target[1].position = new Vector3 (10, 0, 10);
		PlayerLoop.Run (1);
		// At speed 5 for 1 s the soldier covers 5 of the 10 units to Door. Comparing strings at
		// two decimals absorbs float error.
		Assert.Equal (new Vector3 (0, 0, 5).ToString (), soldier.transform.position.ToString ());
		// Door is reached at 2 s, and the next second carries the soldier 5 units toward Seat.
		PlayerLoop.Run (2);
		Assert.True (soldier.transform.position.x > 4);
		// Two more seconds would carry it 10 further, but it stops at the last target, x 10.
		PlayerLoop.Run (2);
		Assert.Equal (10, soldier.transform.position.x);
	}

	[Fact]
	public void ASoldierFacesItsWaypointMovesOnAtEachCubeAndHidesAtAMarker () {
		AutoRotate soldier = Scenes.Make ("Soldier").AddComponent<AutoRotate> ();
		soldier.gcs = new[] { Scenes.Make ("Ahead").transform, Scenes.Make ("Right Side").transform };
		soldier.gcs[0].position = new Vector3 (0, 0, 10);
		soldier.gcs[1].position = new Vector3 (10, 0, 0);
		PlayerLoop.Frame ();
		Assert.Equal (1, soldier.transform.forward.z, 0.01f);
		// Touching a Cube moves the soldier on to the next waypoint. Touching a marker named Right
		// hides it.
		soldier.gameObject.SendMessage ("OnTriggerEnter", Scenes.Make ("Cube").AddComponent<Collider> ());
		PlayerLoop.Frame ();
		Assert.Equal (1, soldier.transform.forward.x, 0.01f);
		soldier.gameObject.SendMessage ("OnTriggerEnter", Scenes.Make ("Right").AddComponent<Collider> ());
		Assert.False (soldier.gameObject.activeSelf);
	}
}
