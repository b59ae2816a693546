using UnityEngine;

/// <summary>
/// Follows target: the view is the target's rotation turned yRotation degrees about up and tilted
/// down Angle degrees, and the camera sits height above the target and distance back along the
/// view, so a negative distance puts it ahead of the target's centre, inside the cab.
/// </summary>
public class VehicleCamera : MonoBehaviour {
	public Transform target;
	public float Angle;
	public float height;
	public float distance;
	public float yRotation;

	// LateUpdate is called once per frame, after the target has moved
	void LateUpdate () {
		Quaternion rotation = target.rotation * Quaternion.Euler (Angle, yRotation, 0);
		transform.rotation = rotation;
		transform.position = target.position + Vector3.up * height - rotation * Vector3.forward * distance;
	}
}
