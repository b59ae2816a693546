using UnityEngine;

public class Suspension : MonoBehaviour {
	public Wheel wheel;
	Vector3 originalPosition;
	// Use this for initialization
	void Start () {
		originalPosition = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		// Offsets from the rest position captured in Start, along this part's own up axis, so
		// offsets never build up frame over frame.
		transform.localPosition = originalPosition + wheel.suspensionSpringPos*(transform.localRotation*Vector3.up);
	}
}
