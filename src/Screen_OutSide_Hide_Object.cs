/*
 * Adds a Scale_0 component whenever this renderer leaves every camera's view.
 */
using UnityEngine;

public class Screen_OutSide_Hide_Object : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnBecameInvisible(){
		gameObject.AddComponent<Scale_0> ();
	}
}
