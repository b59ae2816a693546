using UnityEngine;

/// <summary>
/// Points this object at target every frame, used as the pointer to the next parking spot.
/// </summary>
public class TargetScript : MonoBehaviour {

	public Transform target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		transform.LookAt (target);
	}
}
