/*
 * Runs a two-bay parking sequence for the vehicle this component is on. OnTriggerEnter and
 * OnTriggerExit set and clear one flag per side of each bay, and Update acts on a bay once all
 * four of its flags are true together. At bay one, Update freezes the vehicle and starts wait1,
 * which after two seconds swaps weapons1 for weapons2 and parking1 for parking2. Update then sees
 * weapons1 hidden, releases the vehicle and retargets the arrow. Bay two swaps weapons2 for
 * weapons3, freezes the vehicle and starts Wait, which marks the level complete 1.5 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParkingLevel2 : MonoBehaviour {
    public GameObject WeaponsSound;
    GameObject arrow;

    bool isParked = true;
    public GameObject parking2, weapons1, weapons2, weapons3;

    private Rigidbody rb;
    GameObject cam, soldiers, parking1;

    public bool isFront, isBack, isLeft, isRight, isFront2, isBack2, isLeft2, isRight2;

    // Start is called before the first frame update
    void Start () {
        rb = GetComponent<Rigidbody> ();
        cam = GameObject.FindGameObjectWithTag ("MainCamera");
        parking1 = GameObject.Find ("Parking1");
        arrow = GameObject.Find ("Arrow");
        // This overwrites any inspector value with the scene object named PickupWeapons, which
        // must exist or the later GetComponent calls on it throw.
        WeaponsSound = GameObject.Find ("PickupWeapons");
    }

    // Update is called once per frame
    void Update () {
        // Clearing isFront runs this block once per arrival, so it starts one wait1 coroutine,
        // not a new one each frame.
        if (isFront && isBack && isLeft && isRight) {
            Debug.Log ("PARKING 1");
            // Making the body kinematic stops physics from moving the vehicle while it waits; the
            // weapons1 check below turns it back off.
            rb.isKinematic = true;
            cam.GetComponent<VehicleCamera> ().yRotation = 85;

            isFront = false;
            StartCoroutine (wait1 ());
        }

        // weapons1 is hidden by wait1 after 2 seconds, and this then runs once, while isBack is
        // still set, releasing the vehicle and pointing the arrow at the second bay.
        if (weapons1.activeSelf == false && isBack) {
            arrow.GetComponent<TargetScript> ().target = parking2.transform;

            isFront = false;
            isBack = false;
            rb.isKinematic = false;
            cam.GetComponent<VehicleCamera> ().yRotation = 0;

        }

        if (isFront2 && isBack2 && isRight2 && isLeft2) {
            // If the source plays on awake, switching it off and on in one frame starts the pickup
            // sound again.
            WeaponsSound.GetComponent<AudioSource> ().enabled = false;
            Debug.Log ("PARKING 2");
            weapons2.gameObject.SetActive (false);
            WeaponsSound.GetComponent<AudioSource> ().enabled = true;
            weapons3.gameObject.SetActive (true);
            // Nothing after this releases the vehicle, so it stays frozen once the level
            // completes.
            rb.isKinematic = true;
            isFront2 = false;
            StartCoroutine (Wait ());
        }

    }

    IEnumerator wait1 () {
        yield return new WaitForSeconds (2);
        weapons1.gameObject.SetActive (false);
        WeaponsSound.GetComponent<AudioSource> ().enabled = true;
        weapons2.gameObject.SetActive (true);
        parking1.gameObject.SetActive (false);
        parking2.gameObject.SetActive (true);
    }

    IEnumerator Wait () {
        yield return new WaitForSeconds (1.5f);
        // With wait1 this gives 2 + 1.5 = 3.5 seconds of timed waiting across both bays.
        GamePlayValues.isLevelCompleted = true;
    }

    private void OnTriggerEnter (Collider other) {
        // Bay one matches by tag and bay two by exact object name (Front1 to Right1); a collider
        // matching both a tag and a name sets both flags.
        if (other.gameObject.tag == "Front") {
            isFront = true;
        }

        if (other.gameObject.tag == "Back") {
            isBack = true;
        }

        if (other.gameObject.tag == "Left") {
            isLeft = true;
        }
        if (other.gameObject.tag == "Right") {
            isRight = true;
        }

        if (other.gameObject.name == "Front1") {
            isFront2 = true;
        }

        if (other.gameObject.name == "Back1") {
            isBack2 = true;
        }

        if (other.gameObject.name == "Left1") {
            isLeft2 = true;
        }
        if (other.gameObject.name == "Right1") {
            isRight2 = true;
        }

    }

    private void OnTriggerExit (Collider other) {
        // Leaving a side clears its flag, so a bay only counts while all four sides are touched at
        // once.
        if (other.gameObject.tag == "Front") {
            isFront = false;
        }

        if (other.gameObject.tag == "Back") {
            isBack = false;
        }

        if (other.gameObject.tag == "Left") {
            isLeft = false;
        }
        if (other.gameObject.tag == "Right") {
            isRight = false;
        }

        if (other.gameObject.name == "Front1") {
            isFront2 = false;
        }

        if (other.gameObject.name == "Back1") {
            isBack2 = false;
        }

        if (other.gameObject.name == "Left1") {
            isLeft2 = false;
        }
        if (other.gameObject.name == "Right1") {
            isRight2 = false;
        }
    }
}
