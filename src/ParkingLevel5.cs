/*
 * Runs a four-bay sequence for the vehicle: per-side trigger flags mark when it sits in a bay
 * (tags for bay one, object names for the rest), and Update reacts once all four flags of a bay
 * are true. Bay one enables the InstantiateController and Animation components on S1 to S5 and
 * holds nine seconds. Bay two swaps SitSoldiers for soldiers2 and holds five. Bay three holds two
 * seconds, then swaps the barrel props; bay four swaps them again and marks the level complete
 * three seconds later. Each coroutine but Wait4 releases the vehicle, resets the camera and points
 * the arrow at the next bay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParkingLevel5 : MonoBehaviour {
    public GameObject TroopsLoading;
    public GameObject WeaponsSound;
    GameObject arrow;

    public GameObject soldiers2;
    public GameObject Barrels1, Barrels2, Barrels3;
    public GameObject parking2, parking3, parking4;
    public GameObject S1, S2, S3, S4, S5;
    public GameObject SitSoldiers;

    private Rigidbody rb;
    GameObject cam, soldiers, parking1;

    public bool isFront, isBack, isLeft, isRight, isFront2, isBack2, isLeft2, isRight2;
    public bool isFront3, isBack3, isLeft3, isRight3;
    public bool isFront4, isBack4, isLeft4, isRight4;

    // Start is called before the first frame update
    void Start () {
        rb = GetComponent<Rigidbody> ();
        cam = GameObject.FindGameObjectWithTag ("MainCamera");
        parking1 = GameObject.Find ("Parking1");
        arrow = GameObject.Find ("Arrow");
        // Both sound objects are public, but Start overwrites them with the scene objects named
        // TroopsLoading and PickupWeapons, which must exist.
        TroopsLoading = GameObject.Find ("TroopsLoading");
        WeaponsSound = GameObject.Find ("PickupWeapons");
    }

    // Update is called once per frame
    void Update () {
        // Clearing isFront runs this once per arrival, so S1 to S5 are enabled and one Wait1
        // starts; copies started on later frames would undo bay two.
        if (isFront && isBack && isLeft && isRight) {
            Debug.Log ("PARKING 1");
            // The loading sound stays enabled through the nine-second hold; Wait1 disables it,
            // which stops it.
            TroopsLoading.GetComponent<AudioSource> ().enabled = true;
            rb.isKinematic = true;
            cam.GetComponent<VehicleCamera> ().yRotation = -85;
            // Each of S1 to S5 needs both components; GetComponent returns null for a missing one
            // and setting enabled on it then throws.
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
            isFront = false;
            StartCoroutine (Wait1 ());
        }
        if (isFront2 && isBack2 && isRight2 && isLeft2) {
            TroopsLoading.GetComponent<AudioSource> ().enabled = true;
            Debug.Log ("PARKING 2");
            rb.isKinematic = true;
            cam.GetComponent<VehicleCamera> ().yRotation = -85;
            parking2.SetActive (false);
            // The SitSoldiers group shown by Wait1 is hidden and soldiers2 takes its place as soon
            // as bay two is reached.
            SitSoldiers.SetActive (false);
            soldiers2.SetActive (true);

            isFront2 = false;
            StartCoroutine (Wait2 ());
        }

        if (isFront3 && isBack3 && isRight3 && isLeft3) {
            Debug.Log ("PARKING 3");
            rb.isKinematic = true;
            cam.GetComponent<VehicleCamera> ().yRotation = -85;
            parking3.SetActive (false);
            // Here the next marker is shown on arrival, but the arrow only turns to parking4 when
            // Wait3 ends two seconds later.
            parking4.SetActive (true);

            isFront3 = false;
            StartCoroutine (Wait3 ());
        }

        if (isFront4 && isBack4 && isRight4 && isLeft4) {
            rb.isKinematic = true;
            cam.GetComponent<VehicleCamera> ().yRotation = -85;
            parking4.SetActive (false);
            WeaponsSound.GetComponent<AudioSource> ().enabled = true;
            // Wait3 showed Barrels2, so over bays three and four the props go Barrels1, then
            // Barrels2, then Barrels3.
            Barrels2.SetActive (false);
            Barrels3.SetActive (true);

            StartCoroutine (Wait4 ());

        }
    }

    IEnumerator Wait1 () {
        // Nine seconds is the longest hold; with the other waits the vehicle is held 9 + 5 + 2 + 3
        // = 19 seconds in all.
        yield return new WaitForSeconds (9);
        parking1.SetActive (false);
        parking2.SetActive (true);
        isFront = false;
        // SitSoldiers appears only once loading at bay one finishes, and bay two hides it again.
        SitSoldiers.SetActive (true);
        rb.isKinematic = false;
        cam.GetComponent<VehicleCamera> ().yRotation = 0;
        arrow.GetComponent<TargetScript> ().target = parking2.transform;
        TroopsLoading.GetComponent<AudioSource> ().enabled = false;
    }

    IEnumerator Wait2 () {
        yield return new WaitForSeconds (5);
        rb.isKinematic = false;
        isFront2 = false;
        cam.GetComponent<VehicleCamera> ().yRotation = 0;
        arrow.GetComponent<TargetScript> ().target = parking3.transform;
        TroopsLoading.GetComponent<AudioSource> ().enabled = false;
        parking3.SetActive (true);
    }

    IEnumerator Wait3 () {
        yield return new WaitForSeconds (2);
        Barrels1.SetActive (false);
        WeaponsSound.GetComponent<AudioSource> ().enabled = true;
        Barrels2.SetActive (true);
        rb.isKinematic = false;
        isFront3 = false;
        cam.GetComponent<VehicleCamera> ().yRotation = 0;
        arrow.GetComponent<TargetScript> ().target = parking4.transform;
    }

    IEnumerator Wait4 () {
        yield return new WaitForSeconds (3);
        // The vehicle is still kinematic from bay four, so it stays frozen once the level
        // completes.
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

        // Bay-two flags follow objects named Front1 to Right1, bay three those ending in 3 and bay
        // four those ending in 4; the names must match exactly.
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
        // Exits mirror entries, so a bay only counts while the vehicle is inside all four of its
        // side triggers at once.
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
