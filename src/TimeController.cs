/*
 * Counts down minuites : secondsRemaining in timerText: an invoke every second decrements the
 * seconds, and Update borrows a minute at zero, so 2 : 0 becomes 1 : 59. At 0 : 0 it flags the
 * level failed, mutes the camera's audio, plays the time-over sound and hides the text, all once.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeController : MonoBehaviour {

	GameObject mc;
	public GameObject TimeOverSound ;

	public Text timerText;
	public float secondsRemaining;
	public float minuites ;
	public bool isLvlfld;
	
	// Use this for initialization
	void Start () {

		mc = GameObject.FindGameObjectWithTag("MainCamera");
		InvokeRepeating("secondsTimeRemaining", 1, 1);
		TimeOverSound = GameObject.Find ("TimeOver");
	}
	
	// Update is called once per frame
	void Update () {
	
		if (secondsRemaining == 0 && minuites != 0)
		{
			minuites--;
			secondsRemaining = 59;
		}

		if (minuites == 0 && secondsRemaining == 0 && !isLvlfld)
		{
			Debug.Log("time end");

			GamePlayValues.isLevelFailed = true;
			mc.GetComponent<AudioSource>().enabled = false;
			TimeOverSound.GetComponent<AudioSource>().enabled = true;
			timerText.gameObject.SetActive(false);

			isLvlfld = true;

		}
		timerText.text = minuites + " : " + secondsRemaining; 

	}
	void secondsTimeRemaining()
	{
		secondsRemaining--;
		
	}
}
