using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty scene with a fresh engine, fresh saves and the game's static flags
/// as a new run has them; builds objects in code as a scene would hold them.
/// </summary>
public abstract class SceneTest {
	protected SceneTest () {
		PlayerLoop.Reset ();
		GamePlayValues.isLevelCompleted = GamePlayValues.isLevelFailed = false;
		GamePlayValues.isButtonsConrtol = GamePlayValues.isSteeringConrtol = true;
		GamePlayValues.isAccelerometerConrtol = false;
		UINController.ispause = false;
		PlayerLoop.scenes.AddRange (new[] { "MainMenu", "LevelSelection", "Level1", "Level2", "Level3" });
	}

	protected static T Add<T> (string name) where T : Component {
		return new GameObject (name).AddComponent<T> ();
	}

	/// <summary>
	/// An active object named name, with an AudioSource that is off when enabled is false.
	/// </summary>
	protected static GameObject Sound (string name, bool enabled = true) {
		AudioSource source = Add<AudioSource> (name);
		source.enabled = enabled;
		return source.gameObject;
	}

	/// <summary>
	/// Gives each public GameObject field the inspector left empty an object of the field's name.
	/// </summary>
	protected static T Wire<T> (T script) {
		foreach (FieldInfo f in typeof (T).GetFields ())
			if (f.FieldType == typeof (GameObject) && f.GetValue (script) == null)
				f.SetValue (script, new GameObject (f.Name));
		return script;
	}
}
