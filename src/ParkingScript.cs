/*
 * Runs a two-stop troop run in which stop one ends when six soldier objects are gone, not after a
 * delay. While stop one's four tag flags are set, Update freezes the truck, plays the loading
 * sound and enables each soldier's InstantiateController and Animation. Once S1 to S6 are all
 * inactive, it releases the truck, shows the soldiers in the truck and moves the active spot and
 * the arrow to parking2. Stop two, matched by the names Front1 and so on, swaps those soldiers for
 * Soldiers2, and Wait marks the level completed after 3.5 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ParkingScript : MonoBehaviour {

	/// <summary>
	/// Replaced in Start by the object named TroopsLoading.
	/// </summary>
	public GameObject TroopLoadingSound ;

	GameObject arrow;

	Rigidbody rb;
	GameObject cam;
	GameObject soldiers;
	GameObject parking1;
	public GameObject parking2;
	public GameObject solidiersintruck;
	public GameObject Soldiers2;

	//soldiers GameObjects
	public GameObject S1;
	public GameObject S2;
	public GameObject S3;
	public GameObject S4;
	public GameObject S5;
	public GameObject S6;

	public bool isFront = false;
	public bool isBack = false;
	public bool isLeft = false;
	public bool isRight = false;

	public bool isFront2 = false;
	public bool isBack2 = false;
	public bool isLeft2 = false;
	public bool isRight2 = false;
	/// <summary>
	/// Never read.
	/// </summary>
	private bool isParked = true;	

	// Use this for initialization
	void Start () {
		TroopLoadingSound = GameObject.Find ("TroopsLoading");
		rb = GetComponent<Rigidbody>();
		cam = GameObject.FindGameObjectWithTag("MainCamera");
		soldiers = GameObject.Find("Soldiers");
		parking1 = GameObject.Find("Parking1");
		arrow = GameObject.Find("Arrow");


	}
	
	// Update is called once per frame
	void Update () {

		// Nothing in this block clears a flag, so it re-enables the same components every frame
		// until the release block clears isFront.
		if(isFront && isBack && isLeft && isRight )
		{

			Debug.Log ("PARKED !!!!!!!!!!!");
			rb.isKinematic = true; 

			TroopLoadingSound.GetComponent<AudioSource> ().enabled = true;

			S1.GetComponent<InstantiateController> ().enabled = true;
			S1.GetComponent<Animation> ().enabled = true;
			S2.GetComponent<InstantiateController> ().enabled = true;
			S2.GetComponent<Animation> ().enabled = true;
			S3.GetComponent<InstantiateController> ().enabled = true;
			S3.GetComponent<Animation> ().enabled = true;
			S4.GetComponent<InstantiateController> ().enabled = true;
			S4.GetComponent<Animation> ().enabled = true;
			S5.GetComponent<InstantiateController> ().enabled = true;
			S5.GetComponent<Animation> ().enabled = true;
			S6.GetComponent<InstantiateController> ().enabled = true;
			S6.GetComponent<Animation> ().enabled = true;


			cam.GetComponent<VehicleCamera>().yRotation = -85f;

		}

		// Checked on every frame, parked or not; it needs all six soldiers inactive, and
		// activeSelf reads each object's own flag, not its parents'.
		if( !S1.activeSelf && !S2.activeSelf && !S3.activeSelf && !S4.activeSelf && !S5.activeSelf && !S6.activeSelf)
		{

			parking1.gameObject.SetActive(false);
			// Clearing isFront stops stop one's block from switching the soldiers' components back
			// on.
			isFront = false;
			Debug.Log ("HERE ====== ");
			rb.isKinematic =	 false; 
			solidiersintruck.gameObject.SetActive(true);
			cam.GetComponent<VehicleCamera>().yRotation = 0f;

			parking2.gameObject.SetActive(true);
			arrow.GetComponent<TargetScript>().target = parking2.transform;
			TroopLoadingSound.GetComponent<AudioSource> ().enabled = false;
		}

			// This test comes after the release block, which keeps firing each frame once all six
			// soldiers are inactive, so the truck only ends each frame kinematic because this
			// block runs last.
			if(isFront2 && isBack2 && isRight2 && isLeft2)
			{
				rb.isKinematic = true; 
			cam.GetComponent<VehicleCamera>().yRotation = -85f;
				Soldiers2.gameObject.SetActive(true);
				solidiersintruck.gameObject.SetActive(false);
				TroopLoadingSound.GetComponent<AudioSource> ().enabled = true;
				StartCoroutine(Wait());
			}

	}

	IEnumerator Wait()
	{
		yield return new WaitForSeconds(3.5f);
		TroopLoadingSound.GetComponent<AudioSource> ().enabled = false;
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
