/*
 * Each frame turns this object to face gcs[i]. Entering a trigger named Cube, Cube1 or Cube2 moves
 * i on to the next transform, and touching certain named or tagged side objects deactivates this
 * object.
 */
using UnityEngine;

public class AutoRotate : MonoBehaviour {

	public Transform[] gcs;
	int i;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		this.transform.LookAt (gcs [i]);

		Debug.Log ("I == "+ i);
	}

	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.name =="Cube" || collider.gameObject.name == "Cube1" || collider.gameObject.name == "Cube2")
		{
				// i starts at 0, so the first cube entered switches the facing from gcs[0] to
				// gcs[1].
				i = i + 1;
		}

		if (collider.gameObject.tag == "Left" || collider.gameObject.name == "Right" || collider.gameObject.name == "Left" || collider.gameObject.name == "Right" || collider.gameObject.name == "Left1" || collider.gameObject.name == "Right1" || collider.gameObject.name == "Left3" || collider.gameObject.name == "Right3") 
		{
			gameObject.SetActive(false);
		}
	}
}
