/*
 * Runs a two-stop troop run for the truck this script sits on: trigger contacts set four side
 * flags per stop, and Update acts once all four flags of a stop are set. At stop one it freezes
 * the rigidbody, swings the camera to 85 degrees, shows Soldier1 and turns on the loading sound.
 * Wait1 then unfreezes the truck, shows the soldiers in the truck and moves the active spot and
 * the arrow to parking2. At stop two the soldiers in the truck are swapped for Soldier2, and Wait2
 * marks the level completed after five seconds. Start must run first, since it looks up the
 * camera, parking1, the arrow and the sound object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ParkingLevel8 : MonoBehaviour {

	/// <summary>
	/// Overwritten in Start by the object named TroopsLoading, so a value set in the inspector is
	/// not kept.
	/// </summary>
	public GameObject TroopsLoading ;

	GameObject arrow;

	Rigidbody rb;
	GameObject cam;
	GameObject soldiers;
	GameObject parking1;
	public GameObject parking2;
 
	public GameObject Soldier1;
	public GameObject solidiersintruck;

	public GameObject Soldier2;


	/// <summary>
	/// Stop one flags, set when a trigger with the matching tag enters and cleared when it leaves.
	/// </summary>
	public bool isFront = false;
	public bool isBack = false;
	public bool isLeft = false;
	public bool isRight = false;

	/// <summary>
	/// Stop two flags are matched by object name (Front1 and so on) rather than by tag, so stop
	/// two's markers need those exact names.
	/// </summary>
	public bool isFront2 = false;
	public bool isBack2 = false;
	public bool isLeft2 = false;
	public bool isRight2 = false;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
		cam = GameObject.FindGameObjectWithTag("MainCamera");
		soldiers = GameObject.Find("Soldiers");
		parking1 = GameObject.Find("Parking1");
		arrow = GameObject.Find("Arrow");
		TroopsLoading = GameObject.Find ("TroopsLoading");

	}
	
	// Update is called once per frame
	void Update () {

		// Clearing isFront runs this block once per arrival, so Wait1 is started once, not once
		// per frame.
		if(isFront && isBack && isLeft && isRight )
		{
			// Kinematic keeps physics from moving the truck while troops load; Wait1 turns it back
			// off.
			rb.isKinematic = true; 
			cam.GetComponent<VehicleCamera>().yRotation = 85f;
			Soldier1.SetActive (true);
			TroopsLoading.GetComponent<AudioSource> ().enabled = true;
			isFront = false;
			StartCoroutine(Wait1());

		}

		if(isFront2 && isBack2 && isRight2 && isLeft2)
		{

			rb.isKinematic = true; 
			cam.GetComponent<VehicleCamera>().yRotation = 85f;
			solidiersintruck.SetActive (false);
			Soldier2.SetActive (true);
			TroopsLoading.GetComponent<AudioSource> ().enabled = true;
			StartCoroutine(Wait2());
		}

	}

	/// <summary>
	/// Releases the truck after the 5 second load: isFront stays clear, so the first block does
	/// not fire again, though the other three flags may still be true.
	/// </summary>
	IEnumerator Wait1()
	{
		yield return new WaitForSeconds(5);
		TroopsLoading.GetComponent<AudioSource> ().enabled = false;
		rb.isKinematic = false;
		isFront = false;
		cam.GetComponent<VehicleCamera>().yRotation = 0f;
		solidiersintruck.SetActive (true);
		parking1.SetActive(false);
		parking2.SetActive(true);
		arrow.GetComponent<TargetScript>().target = parking2.transform;
	}


	IEnumerator Wait2()
	{

		yield return new WaitForSeconds(5);
		TroopsLoading.GetComponent<AudioSource> ().enabled = false;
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
		
	}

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
		
	}
	
}
