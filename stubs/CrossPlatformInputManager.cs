// Stand-in for the sample assets' cross-platform input, outside code that is not here: it hands
// on to Input, which the host sets.
using UnityEngine;

namespace UnitySampleAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager {
		public static float GetAxis (string name) { return Input.GetAxis (name); }
		public static bool GetButton (string name) { return Input.GetButton (name); }
	}
}
