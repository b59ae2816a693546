using UnityEngine;

public class AudioListnerController : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}

	
	// Update is called once per frame
	void Update () {
		// An unset key reads as 0 and pauses audio. Any value other than 0 or 1 leaves the pause
		// state unchanged.
		if (PlayerPrefs.GetInt("SoundValue") == 1)
		{
			AudioListener.pause = false;
		}

		if (PlayerPrefs.GetInt("SoundValue") == 0)
		{
			AudioListener.pause = true;
		}
	}
}
