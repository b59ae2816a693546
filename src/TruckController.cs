using UnityEngine;

/// <summary>
/// Drives the truck from the HUD: race and brake give the throttle, and the right and left
/// buttons, the steering wheel and the accelerometer steer, each only while its control setting in
/// GamePlayValues is on.
/// </summary>
public class TruckController : MonoBehaviour {

	public UINController controls;
	public SteeringController steering;
	public float speed = 10f;
	public float turnRate = 45f;
	Rigidbody rb;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody> ();
	}

	// FixedUpdate is called once per physics step
	void FixedUpdate () {
		// The parking scripts make the truck kinematic while it loads, so it stays where it is.
		if (rb.isKinematic) {
			return;
		}

		float throttle = 0;
		if (controls.isMoveForward) {
			throttle += 1;
		}
		if (controls.isMoveBackward) {
			throttle -= 1;
		}

		float steer = 0;
		if (GamePlayValues.isButtonsConrtol) {
			if (controls.isMoveRight) {
				steer += 1;
			}
			if (controls.isMoveLeft) {
				steer -= 1;
			}
		}
		if (GamePlayValues.isSteeringConrtol) {
			steer += steering.getRotation ();
		}
		if (GamePlayValues.isAccelerometerConrtol) {
			steer += Input.acceleration.x;
		}
		steer = Mathf.Clamp (steer, -1, 1);

		// The truck turns only while it rolls, and backwards it turns the other way, as a car does.
		transform.rotation = transform.rotation * Quaternion.AngleAxis (steer * turnRate * throttle * Time.deltaTime, Vector3.up);
		rb.velocity = transform.forward * throttle * speed;
	}
}
