/*
 * Moves each Scenery or Scenery1 tagged collider entering this trigger forward by amount on x, so
 * background pieces leapfrog ahead.
 */
using UnityEngine;

public class ScrollScript : MonoBehaviour {
	public float amount = 54.6f;

	void OnTriggerEnter2D(Collider2D other) {        
		if (other.tag == "Scenery") {           
			Vector3 pos = other.transform.position;            
			pos.x += amount;            other.transform.position = pos;           
			Vector3 bg = GameObject.Find("bg1").transform.localScale;   
			// Negating the x scale mirrors bg1 on each Scenery wrap, for example 1 to -1 and back.
			bg.x *= -1f;           
			GameObject.Find ("bg1").transform.localScale = bg;  		
		}		
		if (other.tag == "Scenery1") {           
			Vector3 pos = other.transform.position;            
			pos.x += amount;            other.transform.position = pos;           

		}

			}
}
