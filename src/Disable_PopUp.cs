/*
 * Scales the object linearly to (itween_x, itween_y) over Itween_time after Itween_delay. When the
 * tween completes it removes only this component and leaves the GameObject in place.
 */
using UnityEngine;

public class Disable_PopUp : MonoBehaviour {
	public float itween_x;

	public float itween_y;
	public float Itween_time= 2.0f;
	public float Itween_delay = 0.5f;




	

	void Start () {
		iTween.ScaleTo (gameObject, iTween.Hash ("x", itween_x , "y", itween_y, "time", Itween_time
			, "delay", Itween_delay
			, "easetype", iTween.EaseType.linear,
			"oncomplete", "Complete_Process", "oncompletetarget", gameObject));
		
	}
void Complete_Process(){
		Destroy (gameObject.GetComponent<Disable_PopUp> ());
	}

	
}
