/*
 * Moves the particle object to the cursor on each physics step and draws it with sorting order
 * 100.
 */
using UnityEngine;

public class PaticlesMobility : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		gameObject.GetComponent<ParticleSystem> ().GetComponent<Renderer>().sortingOrder = 100;
	}
	
	void FixedUpdate ()
	{
		Vector3 mouseWorldPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		mouseWorldPos.z = 0f;
		// The look direction runs from the cursor back to the previous position, and only the
		// resulting z angle is kept.
		Quaternion spin = Quaternion.LookRotation (transform.position - mouseWorldPos, Vector3.forward);
		transform.rotation = spin;
		transform.eulerAngles = new Vector3 (0, 0, transform.eulerAngles.z);//rotation 
		
		gameObject.transform.position = mouseWorldPos;
		if (Input.GetMouseButtonDown (0)) {
		}

	}
}
