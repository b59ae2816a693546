// Stand-in for Unity's engine services: time, saved settings, input, screen, application, log and
// immediate-mode GUI. Only the members the game's scripts call; the host sets what a device would
// report, and what would reach the player (a URL, a quit, a drawing) is recorded for it instead.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Scaled time: a time scale of 0 stops time, deltaTime, WaitForSeconds and InvokeRepeating.
	/// </summary>
	public static class Time {
		internal static double now;
		public static float timeScale = 1;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// Kept in memory for the process's life.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) { return ints.TryGetValue (key, out int value) ? value : 0; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// What the player holds, as the host sets it. The keys, mouse presses and releases of a frame
	/// are cleared at its end.
	/// </summary>
	public static class Input {
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static readonly HashSet<string> buttons = new HashSet<string> ();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
		public static readonly List<Touch> touches = new List<Touch> ();
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static float GetAxis (string axisName) { return axes.TryGetValue (axisName, out float value) ? value : 0; }
		public static bool GetButton (string buttonName) { return buttons.Contains (buttonName); }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
		public static bool GetMouseButton (int button) { return mouseHeld[button]; }
		public static bool GetMouseButtonDown (int button) { return mouseDown[button]; }
		public static bool GetMouseButtonUp (int button) { return mouseUp[button]; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches[index]; }

		internal static void EndFrame () {
			keysDown.Clear ();
			Array.Clear (mouseDown);
			Array.Clear (mouseUp);
		}
	}

	public static class Screen {
		public static int width = 1000, height = 560;
	}

	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, Android }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// <summary>
		/// The pages asked for, and whether a quit was asked: records for the host.
		/// </summary>
		public static readonly List<string> openedURLs = new List<string> ();
		public static bool quitRequested;

		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return loadedLevel < PlayerLoop.scenes.Count ? PlayerLoop.scenes[loadedLevel] : ""; } }

		/// <summary>
		/// Loads a scene of the build list at the end of this frame; an unknown name loads nothing.
		/// </summary>
		public static void LoadLevel (string name) {
			int index = PlayerLoop.scenes.IndexOf (name);
			if (index < 0)
				Debug.LogWarning ("Level '" + name + "' couldn't be loaded because it is not in the build list");
			else
				LoadLevel (index);
		}

		public static void LoadLevel (int index) { PlayerLoop.levelToLoad = index; }
		public static void OpenURL (string url) { openedURLs.Add (url); }
		public static void Quit () { quitRequested = true; }
	}

	public static class Debug {
		public static void Log (object message) { Console.Error.WriteLine (message); }
		public static void LogWarning (object message) { Console.Error.WriteLine ("Warning: " + message); }
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { Console.Error.WriteLine ("Line " + start + " - " + end); }
	}

	public static class GUI {
		/// <summary>
		/// A texture drawn in a frame, with the turn about pivot it was drawn at: a record for the
		/// host, in place of rendering.
		/// </summary>
		public struct Drawing {
			public Rect position;
			public Texture image;
			public float angle;
			public Vector2 pivot;
		}

		public static int depth;
		public static readonly List<Drawing> drawn = new List<Drawing> ();
		internal static float angle;
		internal static Vector2 pivot;

		public static void DrawTexture (Rect position, Texture image) {
			drawn.Add (new Drawing { position = position, image = image, angle = angle, pivot = pivot });
		}
	}

	public static class GUIUtility {
		/// <summary>
		/// Turns what is drawn after it in this OnGUI by angle degrees about pivot.
		/// </summary>
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) {
			GUI.angle += angle;
			GUI.pivot = pivotPoint;
		}
	}
}
