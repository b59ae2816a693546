/*
 * Runs a four-stage parking sequence for a truck. Trigger enter and exit events set and clear four
 * side flags per bay: by tag for the first bay and by exact object name for the others. When all
 * four flags of a bay are set, Update freezes the truck, turns the camera, shows soldiers and
 * plays a loading sound. A coroutine then waits, releases the truck, activates the next bay and
 * points the arrow at it. The fourth bay instead hides the in-truck soldiers and sets the shared
 * level-completed flag.
 */
using UnityEngine;
using System.Collections;

public class ParkingLevel10 : MonoBehaviour {
	/// <summary>
	/// First bay's flags, each true only while the truck overlaps the trigger tagged Front, Back,
	/// Left or Right.
	/// </summary>
	public bool isFront;
	public bool isBack;
	public bool isLeft;
	public bool isRight;

	/// <summary>
	/// Second bay's flags, driven by triggers named Front1, Back1, Left1 and Right1.
	/// </summary>
	public bool isFront2;
	public bool isBack2;
	public bool isLeft2;
	public bool isRight2;

	/// <summary>
	/// Third bay's flags, driven by triggers named Front3, Back3, Left3 and Right3.
	/// </summary>
	public bool isFront3;
	public bool isBack3;
	public bool isLeft3;
	public bool isRight3;

	/// <summary>
	/// Fourth bay's flags, driven by triggers named Front4, Back4, Left4 and Right4.
	/// </summary>
	public bool isFront4;
	public bool isBack4;
	public bool isLeft4;
	public bool isRight4;

	/// <summary>
	/// Although public, this is replaced in Start by the scene object named TroopsLoading, whose
	/// AudioSource is enabled while troops load.
	/// </summary>
	public GameObject TroopsLoading;
	GameObject arrow;

	Rigidbody rb;
	GameObject cam;
	GameObject soldiers;

	/// <summary>
	/// The first bay is found by name in Start; the later bays come from the Inspector and are
	/// activated in turn by the coroutines.
	/// </summary>
	GameObject parking1;
	public GameObject parking2;
	public GameObject parking3;
	public GameObject parking4;

	public GameObject Sol1;
	public GameObject Sol2;
	public GameObject Sol3;
	public GameObject Sol4;

	/// <summary>
	/// Each is shown when its bay finishes loading, and all three are hidden at the fourth bay.
	/// </summary>
	public GameObject Sol1intruck;
	public GameObject Sol2intruck;
	public GameObject Sol3intruck;


	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody> ();
		cam = GameObject.FindGameObjectWithTag ("MainCamera");
		parking1 = GameObject.Find ("Parking1");
		arrow = GameObject.Find ("Arrow");
		TroopsLoading = GameObject.Find ("TroopsLoading");
	}

	// Update is called once per frame
	void Update () {
		// Clearing isFront runs this once per arrival, so one Wait1 starts. The truck is made
		// kinematic so it cannot leave the triggers while troops load.
		if (isFront && isBack && isLeft && isRight) 
		{	
			Debug.Log("PARKING 1");
			rb.isKinematic = true;
			cam.GetComponent<VehicleCamera>().yRotation = -85;
			Sol1.SetActive (true);

			TroopsLoading.GetComponent<AudioSource>().enabled = true;
			isFront = false;
			StartCoroutine(Wait1());
		}

		// Same pattern as the first bay, with the camera turned to 85 instead of -85; clearing
		// isFront2 keeps Wait2 from starting again on the next frame.
		if(isFront2 && isBack2 && isRight2 && isLeft2)
		{
			Debug.Log("PARKING 2");
			rb.isKinematic = true;
			cam.GetComponent<VehicleCamera>().yRotation = 85;
			Sol2.SetActive (true);
			TroopsLoading.GetComponent<AudioSource>().enabled = true;
			isFront2 = false;
			StartCoroutine(Wait2());
		}


		if(isFront3 && isBack3 && isRight3 && isLeft3)
		{
			Debug.Log("PARKING 3");
			rb.isKinematic = true;
			cam.GetComponent<VehicleCamera>().yRotation = 85;
			Sol3.SetActive (true);
			TroopsLoading.GetComponent<AudioSource>().enabled = true;
			isFront3 = false;
			StartCoroutine(Wait3());
		}

		// The last bay swaps the three in-truck soldiers for Sol4.
		if(isFront4 && isBack4 && isRight4 && isLeft4)
		{
			rb.isKinematic = true;
			cam.GetComponent<VehicleCamera>().yRotation = 85;
			Sol1intruck.SetActive(false);
			Sol2intruck.SetActive(false);
			Sol3intruck.SetActive(false);
			Sol4.SetActive (true);
			TroopsLoading.GetComponent<AudioSource>().enabled = true;
			StartCoroutine(Wait4());
		}
	}

	/// <summary>
	/// After 7 seconds it releases the truck, returns the camera to 0, swaps the active bay from
	/// the first to the second and retargets the arrow at the new bay.
	/// </summary>
	IEnumerator Wait1 ()
	{
		yield return new WaitForSeconds (7);
		TroopsLoading.GetComponent<AudioSource>().enabled = false;
		rb.isKinematic = false;
		Sol1intruck.SetActive(true);
		cam.GetComponent<VehicleCamera>().yRotation = 0;
		parking1.SetActive (false);
		parking2.SetActive (true);
		isFront = false;
		arrow.GetComponent<TargetScript> ().target = parking2.transform;
	}

	IEnumerator Wait2 ()
	{
		yield return new WaitForSeconds (7);
		TroopsLoading.GetComponent<AudioSource>().enabled = false;
		rb.isKinematic = false;
		Sol2intruck.SetActive(true);
		cam.GetComponent<VehicleCamera>().yRotation = 0;
		parking2.SetActive (false);
		parking3.SetActive (true);
		isFront2 = false;
		arrow.GetComponent<TargetScript> ().target = parking3.transform;
	}


	IEnumerator Wait3 ()
	{
		// The third bay holds the truck for 11 seconds instead of 7.
		yield return new WaitForSeconds (11);
		TroopsLoading.GetComponent<AudioSource>().enabled = false;
		rb.isKinematic = false;
		Sol3intruck.SetActive (true);
		cam.GetComponent<VehicleCamera>().yRotation = 0;
		parking3.SetActive (false);
		parking4.SetActive (true);
		isFront3 = false;
		arrow.GetComponent<TargetScript> ().target = parking4.transform;
	}

	/// <summary>
	/// Ends the level four seconds after the last bay is reached; the truck is left kinematic.
	/// </summary>
	IEnumerator Wait4 ()
	{
		yield return new WaitForSeconds (4);
		TroopsLoading.GetComponent<AudioSource>().enabled = false;
		GamePlayValues.isLevelCompleted = true;
	}


	/// <summary>
	/// Each check is independent, so renaming or retagging a trigger in the scene stops its bay
	/// from ever completing.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "Front")
		{
			isFront = true;
		}
		if(other.gameObject.tag == "Back")
		{
			isBack = true;
		}
		if(other.gameObject.tag == "Left")
		{
			isLeft = true;
		}
		if(other.gameObject.tag == "Right")
		{
			isRight = true;
		}

		if((other.gameObject).name == "Front1")
		{
			isFront2 = true;
		}
		if((other.gameObject).name == "Back1")
		{
			isBack2 = true;
		}
		if((other.gameObject).name == "Left1")
		{
			isLeft2 = true;
		}
		if((other.gameObject).name == "Right1")
		{
			isRight2 = true;
		}

		if((other.gameObject).name == "Front3")
		{
			isFront3 = true;
		}
		if((other.gameObject).name == "Back3")
		{
			isBack3 = true;
		}
		if((other.gameObject).name == "Left3")
		{
			isLeft3 = true;
		}
		if((other.gameObject).name == "Right3")
		{
			isRight3 = true;
		}

		if((other.gameObject).name == "Front4")
		{
			isFront4 = true;
		}
		if((other.gameObject).name == "Back4")
		{
			isBack4 = true;
		}
		if((other.gameObject).name == "Left4")
		{
			isLeft4 = true;
		}
		if((other.gameObject).name == "Right4")
		{
			isRight4 = true;
		}
	}

	/// <summary>
	/// Mirrors OnTriggerEnter, so a bay registers only while all four of its triggers overlap the
	/// truck at once.
	/// </summary>
	void OnTriggerExit (Collider other)
	{
		if(other.gameObject.tag == "Front")
		{
			isFront = false;
		}
		if(other.gameObject.tag == "Back")
		{
			isBack = false;
		}
		if(other.gameObject.tag == "Left")
		{
			isLeft = false;
		}
		if(other.gameObject.tag == "Right")
		{
			isRight = false;
		}

		if((other.gameObject).name == "Front1")
		{
			isFront2 = false;
		}
		if((other.gameObject).name == "Back1")
		{
			isBack2 = false;
		}
		if((other.gameObject).name == "Left1")
		{
			isLeft2 = false;
		}
		if((other.gameObject).name == "Right1")
		{
			isRight2 = false;
		}

		if((other.gameObject).name == "Front3")
		{
			isFront3 = false;
		}
		if((other.gameObject).name == "Back3")
		{
			isBack3 = false;
		}
		if((other.gameObject).name == "Left3")
		{
			isLeft3 = false;
		}
		if((other.gameObject).name == "Right3")
		{
			isRight3 = false;
		}

		if((other.gameObject).name == "Front4")
		{
			isFront4 = false;
		}
		if((other.gameObject).name == "Back4")
		{
			isBack4 = false;
		}
		if((other.gameObject).name == "Left4")
		{
			isLeft4 = false;
		}
		if((other.gameObject).name == "Right4")
		{
			isRight4 = false;
		}


	}


}
