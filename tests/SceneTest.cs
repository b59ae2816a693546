using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty scene with a fresh engine, a fresh save and the game's static
/// flags as a new run has them, with the example's scenes registered. Tests build their scenes as
/// the example does.
/// </summary>
public abstract class SceneTest {
	protected SceneTest () {
		PlayerLoop.Reset ();
		GamePlayValues.isLevelCompleted = GamePlayValues.isLevelFailed = false;
		GamePlayValues.isButtonsConrtol = GamePlayValues.isSteeringConrtol = true;
		GamePlayValues.isAccelerometerConrtol = false;
		UINController.ispause = false;
		Scenes.Register ();
	}

	protected static T Find<T> (string name) where T : class {
		return GameObject.Find (name).GetComponent<T> ();
	}

	/// <summary>
	/// Loads a scene as the game does, and runs it for a moment.
	/// </summary>
	protected static void Load (string scene) {
		Application.LoadLevel (scene);
		PlayerLoop.Run (0.1f);
	}

	/// <summary>
	/// A level's common objects after its first frame, its truck returned.
	/// </summary>
	protected static GameObject Level () {
		GameObject truck = Scenes.Level ();
		PlayerLoop.Frame ();
		return truck;
	}
}
