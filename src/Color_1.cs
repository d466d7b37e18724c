/*
 * Makes the sprite fully opaque and then removes this component. When direct_itween is 1 it sets
 * opaque white at once; otherwise it uses an iTween fade with Itween_time and Itween_delay.
 */
using UnityEngine;

public class Color_1 : MonoBehaviour
{
	public float Itween_time;
	public float Itween_delay;
	public int direct_itween=1;

	// Use this for initialization
	void Start ()
	{
		if(direct_itween==1){
			gameObject.GetComponent<SpriteRenderer>().color=new Vector4(1f,1f,1f,1f);
			Destory_Complete();
		}
		else{
			iTween.ColorTo (gameObject, iTween.Hash ("a", 1f, "time", Itween_time, "delay", Itween_delay, "oncomplete", "Destory_Complete", "oncompletetarget", gameObject));
		}
	}
	
	void Destory_Complete ()
	{
		Destroy (gameObject.GetComponent<Color_1> ());
	}

}
