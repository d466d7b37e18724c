/*
 * Turns this object about its local Y axis by speed degrees each second.
 */
using UnityEngine;

public class SpinScript : MonoBehaviour {

    [Range(-100, 100)]
	public int speed;
	void Start () {
	}
	
	void Update () {
        transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
	}
}
