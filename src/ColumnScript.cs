/*
 * Any collider entering this trigger reports a point through GameControlScript.current.BirdScored.
 */
using UnityEngine;

public class ColumnScript : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other){
		GameControlScript.current.BirdScored ();
	
	}
}
