/*
 * Tracks truck damage as the x scale of a health bar image. Each collision with anything not
 * tagged Road plays a hit sound and shrinks the bar by a step chosen from the levelNumber stored
 * in PlayerPrefs. When the scale reaches zero or less, Update sets the shared level-failed flag,
 * silences the main camera's audio and resets the bar. Hitting a HeavySoldier hides the game panel
 * and sets the same flag three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class HealthBar : MonoBehaviour {

	public Image hbar;
	float reduceHealth = -0.1f;

	GameObject mc;
	GameObject Gamepanel;
	public GameObject truckHitSound;
	public GameObject truckLifeEndSound;
	public GameObject NukesExplode;
	public GameObject troopDie;

	// Use this for initialization
	void Start () {
		// Scene objects are looked up by tag or name here, so they must exist when the scene
		// starts.
		mc = GameObject.FindGameObjectWithTag ("MainCamera");
		Gamepanel = GameObject.Find ("GamePanel");
		truckHitSound = GameObject.Find ("TruckHit");
		truckLifeEndSound = GameObject.Find ("TruckLife");
		NukesExplode = GameObject.Find ("LevelFailSound");
		troopDie = GameObject.Find ("TroopDies");
	}
	
	// Update is called once per frame
	void Update () {
		 
		if(hbar.transform.localScale.x <= 0)
		{
			truckLifeEndSound.GetComponent<AudioSource>().enabled = true;
			Debug.Log ("LEVELFAIL");
			GamePlayValues.isLevelFailed = true;
			mc.GetComponent<AudioSource>().enabled = false;
			// Resetting the scale to 1 keeps this branch from firing again on following frames.
			hbar.transform.localScale = new Vector3 (1f, 1f, 1f);
		}

	}

	void OnCollisionEnter(Collision col)
	{
		truckHitSound.GetComponent<AudioSource>().Play ();

		Debug.Log ("tag ===== " + col.gameObject.tag);

		if(col.gameObject.tag != "Road")
		{
			if(PlayerPrefs.GetInt("levelNumber") == 7) 
			{
				// At level 7 two hits take the scale from 1 to 0.5 to 0, which Update treats as
				// failure.
				hbar.transform.localScale -= new Vector3 (0.5f, 0f, 0f);
			}
			if(PlayerPrefs.GetInt("levelNumber") <= 3) 
			{
				hbar.transform.localScale -= new Vector3 (0.2f, 0f, 0f);
			}

			if(PlayerPrefs.GetInt("levelNumber") == 4 || PlayerPrefs.GetInt("levelNumber") == 5 || PlayerPrefs.GetInt("levelNumber") == 6) 
			{
				hbar.transform.localScale -= new Vector3 (0.15f, 0f, 0f);
			}

			if(PlayerPrefs.GetInt("levelNumber") == 8 || PlayerPrefs.GetInt("levelNumber") == 9 || PlayerPrefs.GetInt("levelNumber") == 10) 
			{
				Debug.Log("LEVEL 8");
				hbar.transform.localScale -= new Vector3 (0.08f, 0f, 0f);
			}

		}


		if (col.gameObject.tag == "HeavySoldier") 
		{
			Gamepanel.SetActive (false);
			troopDie.GetComponent<AudioSource>().enabled = true;
			StartCoroutine (Wait ());
		}


	}

	IEnumerator Wait ()
	{
		yield return new WaitForSeconds (3);
		GamePlayValues.isLevelFailed = true;
		mc.GetComponent<AudioSource> ().enabled = false;
	}
}
