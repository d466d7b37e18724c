/*
 * Destroys its GameObject time_d seconds after Start runs.
 */
using UnityEngine;

public class Destory_T : MonoBehaviour {
	public float time_d;



	void Start () {

		Destroy(gameObject,time_d);
	}


	void Update () {
	
	}
}
