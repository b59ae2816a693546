/// <summary>
/// Static flags shared by scripts: control and music settings, plus pause, level-completed and
/// level-failed states that gameplay scripts set.
/// </summary>
public class GamePlayValues :UnityEngine.MonoBehaviour
{
	//control type settings buttons & steering
	public static bool isButtonsConrtol = true;
	public static bool isSteeringConrtol = true;
	public static bool isMusicOn = true;
	public static bool isAccelerometerConrtol = false;

	public static bool isGamePaused = false;
	public static bool isLevelCompleted = false;
	public static bool isLevelFailed  = false;
}
