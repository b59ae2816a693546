/*
 * Runs a four-stop weapons pickup for the truck. Each stop has four trigger flags, and when all
 * four are set Update freezes the rigidbody, turns the camera to -85 degrees and starts that
 * stop's coroutine. Wait1 to Wait3 each wait two seconds, move that stop's package from the ground
 * into the truck and turn on the pickup sound. They also make the next parking spot active and the
 * arrow's target, then release the truck. Stops two to four turn the sound off again on arrival,
 * and at stop four Wait4 marks the level completed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ParkingLevel9 : MonoBehaviour {

	/// <summary>
	/// Replaced in Start by the object named PickupWeapons; its AudioSource is switched on after
	/// each pickup and off at the next arrival.
	/// </summary>
	public GameObject WeaponsSound ;

	GameObject arrow;

	Rigidbody rb;
	GameObject cam;
	GameObject soldiers;
	GameObject parking1;
	/// <summary>
	/// Set in the inspector; only parking1 is found by name in Start.
	/// </summary>
	public GameObject parking2;
	public GameObject parking3;
	public GameObject parking4;
	public GameObject package1;
	public GameObject package2;
	public GameObject package3;
	public GameObject package4;
	/// <summary>
	/// Truck copies of packages one to three; each is shown by the matching Wait, and all three are
	/// hidden at stop four when package4 appears.
	/// </summary>
	public GameObject package1intruck;
	public GameObject package2intruck;
	public GameObject package3intruck;
	

	/// <summary>
	/// Stop one flags come from tags; stops two, three and four use the object names Front1, Front3
	/// and Front4 and their Back, Left and Right partners.
	/// </summary>
	public bool isFront = false;
	public bool isBack = false;
	public bool isLeft = false;
	public bool isRight = false;

	public bool isFront2 = false;
	public bool isBack2 = false;
	public bool isLeft2 = false;
	public bool isRight2 = false;

	public bool isFront3 = false;
	public bool isBack3 = false;
	public bool isLeft3 = false;
	public bool isRight3 = false;

	public bool isFront4 = false;
	public bool isBack4 = false;
	public bool isLeft4 = false;
	public bool isRight4 = false;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
		cam = GameObject.FindGameObjectWithTag("MainCamera");
		parking1 = GameObject.Find("Parking1");
		arrow = GameObject.Find("Arrow");
		WeaponsSound = GameObject.Find ("PickupWeapons");







	}
	
	// Update is called once per frame
	void Update () {
		// Clearing isFront runs this once per arrival, so one Wait1 starts; copies started on
		// later frames would undo spot two.
		if(isFront && isBack && isLeft && isRight )
		{
			Debug.Log ("PARKING 1");
			rb.isKinematic = true; 
			cam.GetComponent<VehicleCamera>().yRotation = -85f;

			isFront = false;
			StartCoroutine(Wait1());
			
		}
		
		if(isFront2 && isBack2 && isRight2 && isLeft2)
		{
			// Silences the sound that Wait1 switched on for the drive to this spot.
			WeaponsSound.GetComponent<AudioSource> ().enabled = false;

			Debug.Log ("PARKING 2");
			rb.isKinematic = true; 
			cam.GetComponent<VehicleCamera>().yRotation = -85f;
			// Clearing the front flag keeps Wait2 from being started again on later frames; Wait2
			// clears it once more after the delay.
			isFront2 = false;
			StartCoroutine(Wait2());
		}
		
		if(isFront3 && isBack3 && isRight3 && isLeft3)
		{
			Debug.Log ("PARKING 3");
			WeaponsSound.GetComponent<AudioSource> ().enabled = false;
			rb.isKinematic = true; 
			cam.GetComponent<VehicleCamera>().yRotation = -85f;
			isFront3 = false;
			StartCoroutine(Wait3());
		}

		if(isFront4 && isBack4 && isRight4 && isLeft4)
		{
			WeaponsSound.GetComponent<AudioSource> ().enabled = false;
			rb.isKinematic = true; 
			cam.GetComponent<VehicleCamera>().yRotation = -85f;
			package1intruck.SetActive(false);
			package2intruck.SetActive(false);
			package3intruck.SetActive(false);
			package4.SetActive (true);
			StartCoroutine(Wait4());
		}



	}


	IEnumerator Wait1()
	{

		yield return new WaitForSeconds(2);
		// Stop one's package leaves the ground here and its truck copy appears at the end, while
		// parking2 becomes the active spot and the arrow's target.
		package1.SetActive(false);
		WeaponsSound.GetComponent<AudioSource> ().enabled = true;
		parking1.SetActive(false);
		parking2.SetActive(true);
		arrow.GetComponent<TargetScript>().target = parking2.transform;

		// Unfreezing the truck and resetting the camera to 0 hand control back for the drive to
		// the next spot.
		rb.isKinematic = false;
		isFront = false;
		cam.GetComponent<VehicleCamera>().yRotation = 0f;
		package1intruck.SetActive(true);
	}
	
	
	IEnumerator Wait2()
	{
		
		yield return new WaitForSeconds(2);
		parking2.SetActive(false);
		WeaponsSound.GetComponent<AudioSource> ().enabled = true;
		parking3.SetActive(true);
		arrow.GetComponent<TargetScript>().target = parking3.transform;
		package2.SetActive(false);
		isFront2 = false;
		rb.isKinematic = false;
		cam.GetComponent<VehicleCamera>().yRotation = 0f;
		package2intruck.SetActive(true);
	}
	
	IEnumerator Wait3()
	{
		
		yield return new WaitForSeconds(2);
		package3.SetActive(false);
		parking3.SetActive(false);
		WeaponsSound.GetComponent<AudioSource> ().enabled = true;
		parking4.SetActive(true);
		arrow.GetComponent<TargetScript>().target = parking4.transform;
		isFront3 = false;
		rb.isKinematic = false;
		cam.GetComponent<VehicleCamera>().yRotation = 0;
		package3intruck.SetActive(true);
	}

	IEnumerator Wait4()
	{
		
		yield return new WaitForSeconds(2);
		// Wait4 turns the pickup sound off rather than on, since there is no spot after parking4.
		WeaponsSound.GetComponent<AudioSource> ().enabled = false;
		GamePlayValues.isLevelCompleted = true;
	}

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
		
		
		//package2
		
		if(other.gameObject.name == "Front1")
		{
			isFront2 = true;
		}
		
		if(other.gameObject.name == "Back1")
		{
			isBack2 = true;
		}
		
		if(other.gameObject.name == "Left1")
		{
			isLeft2 = true;
		}
		
		if(other.gameObject.name == "Right1")
		{
			isRight2 = true;
		}

		
		//package3
		
		if(other.gameObject.name == "Front3")
		{
			isFront3 = true;
		}
		
		if(other.gameObject.name == "Back3")
		{
			isBack3 = true;
		}
		
		if(other.gameObject.name == "Left3")
		{
			isLeft3 = true;
		}
		
		if(other.gameObject.name == "Right3")
		{
			isRight3 = true;
		}
		

		if(other.gameObject.name == "Front4")
		{
			isFront4 = true;
		}
		
		if(other.gameObject.name == "Back4")
		{
			isBack4 = true;
		}
		
		if(other.gameObject.name == "Left4")
		{
			isLeft4 = true;
		}
		
		if(other.gameObject.name == "Right4")
		{
			isRight4 = true;
		}

		
	}
	
	/// <summary>
	/// Mirrors OnTriggerEnter: each marker that leaves clears its own flag, so a stop only fires
	/// while all four of its markers overlap at once.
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
		
		
		//package2
		
		if(other.gameObject.name == "Front1")
		{
			isFront2 = false;
		}
		
		if(other.gameObject.name == "Back1")
		{
			isBack2 = false;
		}
		
		if(other.gameObject.name == "Left1")
		{
			isLeft2 = false;
		}
		
		if(other.gameObject.name == "Right1")
		{
			isRight2 = false;
		}

		
		//package3
		
		if(other.gameObject.name == "Front3")
		{
			isFront3 = false;
		}
		
		if(other.gameObject.name == "Back3")
		{
			isBack3 = false;
		}
		
		if(other.gameObject.name == "Left3")
		{
			isLeft3 = false;
		}
		
		if(other.gameObject.name == "Right3")
		{
			isRight3 = false;
		}
		

		if(other.gameObject.name == "Front4")
		{
			isFront4 = false;
		}
		
		if(other.gameObject.name == "Back4")
		{
			isBack4 = false;
		}
		
		if(other.gameObject.name == "Left4")
		{
			isLeft4 = false;
		}
		
		if(other.gameObject.name == "Right4")
		{
			isRight4 = false;
		}


		
	}
	
	
}
