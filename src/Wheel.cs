using UnityEngine;

/// <summary>
/// Suspension spring of one wheel: suspensionSpringPos is how far the ground pushes the wheel up
/// from its rest position, within ±suspensionTravel; Suspension moves the wheel's mesh by it.
/// </summary>
public class Wheel : MonoBehaviour {
	public float radius;
	public float suspensionTravel;
	public float suspensionSpringPos;

	// FixedUpdate is called once per physics step
	void FixedUpdate () {
		RaycastHit hit;
		// The ray reaches the ground only while the wheel touches it or the spring is compressed;
		// with no ground under it the wheel hangs at the full travel.
		if (Physics.Raycast (transform.position, -transform.up, out hit, radius + suspensionTravel)) {
			suspensionSpringPos = Mathf.Clamp (radius - hit.distance, -suspensionTravel, suspensionTravel);
		} else {
			suspensionSpringPos = -suspensionTravel;
		}
	}
}
