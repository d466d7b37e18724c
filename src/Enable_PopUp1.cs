/*
 * Spins the object toward z = 1440 degrees while scaling it linearly to (itween_x, itween_y),
 * which is 1 by 1 unless set in the Inspector. Both tweens share one delay and duration, and the
 * finished scale tween removes this component.
 */
using UnityEngine;

public class Enable_PopUp1 : MonoBehaviour {
	public float itween_x=1.0f;
	
	public float itween_y=1.0f;
	public float Itween_delay ;
	public float Itween_time= 1.0f;
	void Start () {
		iTween.RotateTo(gameObject,iTween.Hash("z",1440 ,"time", Itween_time, "delay", Itween_delay,"easeType",iTween.EaseType.linear , "looptype", iTween.LoopType.none, "oncomplete", "Oil_Fucntion1", "oncompletetarget", gameObject));

		iTween.ScaleTo (gameObject, iTween.Hash ("x", itween_x , "y", itween_y, "time", Itween_time
			, "delay", Itween_delay
			, "easetype", iTween.EaseType.linear,
			"oncomplete", "Complete_Process", "oncompletetarget", gameObject));
		
	}
	
	void Complete_Process(){
		Destroy (gameObject.GetComponent<Enable_PopUp1> ());
	}
}
