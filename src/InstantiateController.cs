using UnityEngine;

/// <summary>
/// Moves toward target[i] at speed units per second and switches to the next target once within 1
/// unit, staying at the last one.
/// </summary>
public class InstantiateController : MonoBehaviour {

	public Transform[] target;
	public float speed;
	int i;
	public bool isTrue = true;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {



		var dirToTarget = target[i].position - transform.position;
		var maxRot = speed * Time.deltaTime;
		Vector3 newDirection = Vector3.RotateTowards (transform.forward, dirToTarget, maxRot, 100f);
		Debug.DrawLine (transform.position, newDirection, Color.red);


		transform.position = Vector3.MoveTowards (transform.position, target [i].position, Time.deltaTime * speed);



		float dist = Vector3.Distance (transform.position, target [i].position);
		// Once within 1 unit the next target, if any, is chosen. At speed 5 and 60 fps each frame
		// covers about 0.083 units.
		if (dist < 1 && i < target.Length - 1) {
			i++;
		}


	}
}
