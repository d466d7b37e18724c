/*
 * Destroys its game object destory_object_by_time seconds after Start, and calls
 * DecreaseTagerScore after 14 seconds.
 */
using UnityEngine;

public class DestoryGermByTime : MonoBehaviour {
	public float destory_object_by_time=15;

	// Use this for initialization
	void Start () {
		Destroy (gameObject,destory_object_by_time);
		Invoke ("DecreaseTagerScore", 14);
	}

	void DecreaseTagerScore ()
	{
		
	}
}
