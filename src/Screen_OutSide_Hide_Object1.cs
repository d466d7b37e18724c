/*
 * Reloads the current scene once this renderer leaves every camera's view.
 */
using UnityEngine;

public class Screen_OutSide_Hide_Object1 : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnBecameInvisible(){
		Application.LoadLevel(Application.loadedLevel);
	}
}
