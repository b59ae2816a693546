/*
 * Runs a three-bay parking sequence driven by per-side trigger flags, with bay one matched by tag
 * and bays two and three by object name. When all four flags of a bay are true, Update freezes the
 * vehicle, turns the camera, hides that bay's marker and starts a two-second coroutine. Wait1 and
 * Wait2 swap the barrel props, release the vehicle, show the next bay and point the arrow at it.
 * Wait3 makes the last prop swap and marks the level complete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParkingLevel4 : MonoBehaviour {
    public GameObject WeaponsSound;
    GameObject arrow;
    bool isParked = true;
    public GameObject parking2, parking3, Barrels1, Barrels2, Barrels3, Barrels4, Barrels5;

    private Rigidbody rb;
    GameObject cam, soldiers, parking1;

    public bool isFront, isBack, isLeft, isRight, isFront2, isBack2, isLeft2, isRight2;
    public bool isFront3, isBack3, isLeft3, isRight3;

    // Start is called before the first frame update
    void Start () {
        rb = GetComponent<Rigidbody> ();
        cam = GameObject.FindGameObjectWithTag ("MainCamera");
        parking1 = GameObject.Find ("Parking1");
        arrow = GameObject.Find ("Arrow");
        // Start takes the sound object from the scene by name, overwriting any inspector value.
        WeaponsSound = GameObject.Find ("PickupWeapons");
    }

    // Update is called once per frame
    void Update () {
        if (isFront && isBack && isLeft && isRight) {
            Debug.Log ("PARKING 1");
            rb.isKinematic = true;
            cam.GetComponent<VehicleCamera> ().yRotation = -85;
            // parking2 is only switched on by Wait1, two seconds after this marker is hidden.
            parking1.SetActive (false);
            isFront = false;
            StartCoroutine (Wait1 ());
        }
        // Clearing isFront2 here starts one Wait2 per arrival, not a new one every frame the
        // condition holds.
        if (isFront2 && isBack2 && isRight2 && isLeft2) {
            // The sound is switched off on arrival and back on in Wait2, so a source that plays on
            // awake starts again when the props swap.
            WeaponsSound.GetComponent<AudioSource> ().enabled = false;
            Debug.Log ("PARKING 2");
            rb.isKinematic = true;
            // Bay two sets 85 while bays one and three set -85; each coroutine puts it back to 0.
            cam.GetComponent<VehicleCamera> ().yRotation = 85;
            parking2.SetActive (false);

            isFront2 = false;
            StartCoroutine (Wait2 ());
        }

        if (isFront3 && isBack3 && isRight3 && isLeft3) {
            WeaponsSound.GetComponent<AudioSource> ().enabled = false;
            Debug.Log ("PARKING 3");
            rb.isKinematic = true;
            cam.GetComponent<VehicleCamera> ().yRotation = -85;
            parking3.SetActive (false);
            Barrels3.SetActive (false);
            Barrels4.SetActive (true);

            StartCoroutine (Wait3 ());
        }

    }

    IEnumerator Wait1 () {
        yield return new WaitForSeconds (2);
        // With isFront and isBack cleared, the Front and Back triggers must be entered again
        // before bay one can fire.
        isFront = false;
        isBack = false;
        Barrels1.SetActive (false);
        WeaponsSound.GetComponent<AudioSource> ().enabled = true;
        Barrels2.SetActive (true);
        cam.GetComponent<VehicleCamera> ().yRotation = 0;
        // Turning kinematic off hands the vehicle back to physics, and the arrow then guides the
        // player to parking2.
        rb.isKinematic = false;
        parking2.SetActive (true);
        arrow.GetComponent<TargetScript> ().target = parking2.transform;
    }

    IEnumerator Wait2 () {
        yield return new WaitForSeconds (2);
        isFront2 = false;
        Barrels3.SetActive (false);
        WeaponsSound.GetComponent<AudioSource> ().enabled = true;
        Barrels4.SetActive (true);
        cam.GetComponent<VehicleCamera> ().yRotation = 0;
        rb.isKinematic = false;
        parking3.SetActive (true);
        arrow.GetComponent<TargetScript> ().target = parking3.transform;
    }

    IEnumerator Wait3 () {
        yield return new WaitForSeconds (2);

        WeaponsSound.GetComponent<AudioSource> ().enabled = true;
        isFront3 = false;
        // After this Barrels5 is shown and Barrels2 and Barrels4 are hidden, the final prop state
        // of the level.
        Barrels5.SetActive (true);
        Barrels2.SetActive (false);
        Barrels4.SetActive (false);
        cam.GetComponent<VehicleCamera> ().yRotation = 0;
        // The vehicle is left kinematic, so it stays frozen after completion; the three holds add
        // 2 + 2 + 2 = 6 seconds.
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

        // Bay-two flags follow objects named Front1 to Right1 and bay three those ending in 3; a
        // renamed scene object would never set its flag.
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
    }

    private void OnTriggerExit (Collider other) {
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

    }
}
