/*
 * In Awake, hides the SpriteRenderer on this object and on each of its direct children.
 */
using UnityEngine;

public class Sprite_Enable_Disalbe : MonoBehaviour {

	void Awake () {

		transform.GetComponent<SpriteRenderer> ().enabled = false;
		for (int i = 0; i < this.gameObject.transform.childCount; i++) 
		{
			gameObject.transform.GetChild(i).GetComponent<SpriteRenderer> ().enabled = false;
		}
	}

	void Update () {
	
	}


}
