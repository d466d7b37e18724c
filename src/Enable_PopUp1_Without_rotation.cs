/*
 * Scales the object linearly to (itween_x, itween_y), 1 by 1 by default, after Itween_delay and
 * over Itween_time, without rotating it.
 */
using UnityEngine;

public class Enable_PopUp1_Without_rotation : MonoBehaviour {
	public float itween_x=1.0f;
	
	public float itween_y=1.0f;
	/// <summary>
	/// Defaults to 0, so the scaling starts at once unless set.
	/// </summary>
	public float Itween_delay ;
	public float Itween_time= 1.0f;
	void Start () {
		iTween.ScaleTo (gameObject, iTween.Hash ("x", itween_x , "y", itween_y, "time", Itween_time
			, "delay", Itween_delay
			, "easetype", iTween.EaseType.linear,
			"oncomplete", "Complete_Process", "oncompletetarget", gameObject));
		
	}
	
	void Complete_Process(){
		Destroy (gameObject.GetComponent<Enable_PopUp1> ());
	}
}
