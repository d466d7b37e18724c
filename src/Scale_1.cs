/*
 * Sets the object to unit scale and then removes this component. It does this at once when
 * direct_itween is 1, or otherwise through iTween over Itween_time after Itween_delay.
 */
using UnityEngine;

public class Scale_1 : MonoBehaviour
{
	public float Itween_time;
	public float Itween_delay;
	public int direct_itween=1;

	// Use this for initialization
	void Start ()
	{
		if(direct_itween==1)
		{
			gameObject.transform.localScale=Vector3.one;
			Destory_Complete();
		}
		else{
			iTween.ScaleTo (gameObject, iTween.Hash ("scale",Vector3.one, "time", Itween_time, "delay", Itween_delay, "oncomplete", "Destory_Complete", "oncompletetarget", gameObject));
		}
	}

	void Destory_Complete ()
	{
		Destroy (gameObject.GetComponent<Scale_1> ());
	}
}
