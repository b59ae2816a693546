/*
 * Runs a three-stop sequence driven by per-side trigger flags, with bay one matched by tag and the
 * later bays by object name. When all four flags of a bay are true, Update freezes the vehicle,
 * turns the camera, shows that stop's soldiers, enables the TroopsLoading sound and starts a
 * coroutine. Wait1 and Wait2 each release the vehicle after ten seconds, show the matching
 * in-truck group, swap the bay markers and point the arrow onward. Bay three replaces both
 * in-truck groups with SoldiersEnd, and Wait3 marks the level complete five seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParkingLevel6 : MonoBehaviour {
    public GameObject TroopsLoading;
    GameObject arrow;
    public GameObject soldiers1, soldiersinTruck1, soldiers2, soldiersinTruck2, SoldiersEnd;
    public GameObject parking2, parking3, parking4;

    private Rigidbody rb;
    GameObject cam, parking1;

    public bool isFront, isBack, isLeft, isRight, isFront2, isBack2, isLeft2, isRight2;
    public bool isFront3, isBack3, isLeft3, isRight3;
    public bool isFront4, isBack4, isLeft4, isRight4;

    // Start is called before the first frame update
    void Start () {
        rb = GetComponent<Rigidbody> ();
        cam = GameObject.FindGameObjectWithTag ("MainCamera");
        parking1 = GameObject.Find ("Parking1");
        arrow = GameObject.Find ("Arrow");
        // Start finds the sound object by name, replacing any inspector value; all three stops use
        // this one source.
        TroopsLoading = GameObject.Find ("TroopsLoading");
    }

    // Update is called once per frame
    void Update () {
        // Clearing isFront runs this once per arrival, so one Wait1 starts; copies started on
        // later frames would undo bay two.
        if (isFront && isBack && isLeft && isRight) {
            Debug.Log ("PARKING 1");
            rb.isKinematic = true;
            cam.GetComponent<VehicleCamera> ().yRotation = -85;
            // soldiers1 is shown on arrival, while soldiersinTruck1 appears only when Wait1 ends
            // ten seconds later.
            soldiers1.SetActive (true);
            TroopsLoading.GetComponent<AudioSource> ().enabled = true;
            isFront = false;
            StartCoroutine (Wait1 ());
        }
        if (isFront2 && isBack2 && isRight2 && isLeft2) {
            Debug.Log ("PARKING 2");
            rb.isKinematic = true;
            // Bay two turns the camera to 85 rather than the -85 used at the other stops; each
            // coroutine sets it back to 0.
            cam.GetComponent<VehicleCamera> ().yRotation = 85;
            soldiers2.SetActive (true);
            TroopsLoading.GetComponent<AudioSource> ().enabled = true;
            isFront2 = false;
            StartCoroutine (Wait2 ());
        }

        if (isFront3 && isBack3 && isRight3 && isLeft3) {
            Debug.Log ("PARKING 3");
            rb.isKinematic = true;
            cam.GetComponent<VehicleCamera> ().yRotation = -85;
            // Both in-truck groups shown by Wait1 and Wait2 are hidden and replaced by SoldiersEnd
            // at the last stop.
            soldiersinTruck1.SetActive (false);
            soldiersinTruck2.SetActive (false);
            SoldiersEnd.SetActive (true);
            TroopsLoading.GetComponent<AudioSource> ().enabled = true;
            StartCoroutine (Wait3 ());
        }
    }

    IEnumerator Wait1 () {
        // The sound is enabled on arrival and disabled at the end of this hold; the three holds
        // add up to 10 + 10 + 5 = 25 seconds.
        yield return new WaitForSeconds (10);
        rb.isKinematic = false;
        cam.GetComponent<VehicleCamera> ().yRotation = 0;
        arrow.GetComponent<TargetScript> ().target = parking2.transform;
        soldiersinTruck1.SetActive (true);
        // parking1 stays visible during the hold and is swapped for parking2 only now, in the same
        // frame the arrow retargets.
        parking1.SetActive (false);
        parking2.SetActive (true);
        TroopsLoading.GetComponent<AudioSource> ().enabled = false;
        isFront = false;

    }

    IEnumerator Wait2 () {
        yield return new WaitForSeconds (10);
        rb.isKinematic = false;
        cam.GetComponent<VehicleCamera> ().yRotation = 0;
        parking2.SetActive (false);
        parking3.SetActive (true);
        isFront2 = false;
        // soldiers2 is hidden as its group moves into the truck, while soldiers1 was left shown by
        // Wait1.
        soldiers2.SetActive (false);
        soldiersinTruck2.SetActive (true);
        TroopsLoading.GetComponent<AudioSource> ().enabled = false;
        arrow.GetComponent<TargetScript> ().target = parking3.transform;
    }

    IEnumerator Wait3 () {
        yield return new WaitForSeconds (5);
        TroopsLoading.GetComponent<AudioSource> ().enabled = false;
        // The vehicle is released before the level is marked complete, so it can drive again
        // afterwards.
        rb.isKinematic = false;
        cam.GetComponent<VehicleCamera> ().yRotation = 0;
        GamePlayValues.isLevelCompleted = true;

    }

    private void OnTriggerEnter (Collider other) {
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

        // Bay-two flags follow objects named Front1 to Right1, and the third and fourth sets those
        // ending in 3 and 4; a collider matching both a tag and a name sets both flags.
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

        if (other.gameObject.name == "Front3") {
            isFront3 = true;
        }

        if (other.gameObject.name == "Back3") {
            isBack3 = true;
        }

        if (other.gameObject.name == "Left3") {
            isLeft3 = true;
        }
        if (other.gameObject.name == "Right3") {
            isRight3 = true;
        }

        if (other.gameObject.name == "Front4") {
            isFront4 = true;
        }

        if (other.gameObject.name == "Back4") {
            isBack4 = true;
        }

        if (other.gameObject.name == "Left4") {
            isLeft4 = true;
        }
        if (other.gameObject.name == "Right4") {
            isRight4 = true;
        }
    }

    private void OnTriggerExit (Collider other) {
        // Leaving a trigger clears its flag, so a bay only fires while all four sides are touched
        // together.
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

        if (other.gameObject.name == "Front3") {
            isFront3 = false;
        }

        if (other.gameObject.name == "Back3") {
            isBack3 = false;
        }

        if (other.gameObject.name == "Left3") {
            isLeft3 = false;
        }
        if (other.gameObject.name == "Right3") {
            isRight3 = false;
        }

        if (other.gameObject.name == "Front4") {
            isFront4 = false;
        }

        if (other.gameObject.name == "Back4") {
            isBack4 = false;
        }

        if (other.gameObject.name == "Left4") {
            isLeft4 = false;
        }
        if (other.gameObject.name == "Right4") {
            isRight4 = false;
        }
    }
}
