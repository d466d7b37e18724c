/*
 * Calls SetActive(true) on its game object in Start, then removes this component so it acts only
 * once.
 */
using UnityEngine;

public class SetActive_1 : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		gameObject.SetActive(true);
		Destory_Complete();
	}
	
	void Destory_Complete ()
	{
		Destroy (gameObject.GetComponent<SetActive_1> ());
	}
	
}
