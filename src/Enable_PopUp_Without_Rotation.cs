/*
 * Scales the object linearly to (itween_x, itween_y) after Itween_delay and over Itween_time, with
 * no rotation. Both targets default to 0, so leaving them unset shrinks the object away.
 */
using UnityEngine;

public class Enable_PopUp_Without_Rotation : MonoBehaviour {
	public float itween_x;
	public float itween_y;
	public float Itween_delay ;
	public float Itween_time= 1.0f;
	// Use this for initialization
	void Start () {
		iTween.ScaleTo (gameObject, iTween.Hash ("x", itween_x , "y", itween_y, "time", Itween_time
			, "delay", Itween_delay
			, "easetype", iTween.EaseType.linear,
			"oncomplete", "Complete_Process", "oncompletetarget", gameObject));
		
	}
	
	void Complete_Process(){
		Destroy (gameObject.GetComponent<Enable_PopUp> ());
	}
	
}
