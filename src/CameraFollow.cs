/*
 * Each frame sets this object's x to the target's x plus xOffset, keeping its own y and z.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	public Transform target;
	public float xOffset;
	public Transform[] targetToCamera;
	void Update () {
		transform.position = new Vector3 (target.position.x + xOffset, transform.position.y, transform.position.z);
	}
}
