/*
 * Deactivates its game object in Start, then removes this component so it acts only once.
 */
using UnityEngine;

public class SetActive_0 : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		gameObject.SetActive(false);
		Destory_Complete();
	}

	void Destory_Complete ()
	{
		Destroy (gameObject.GetComponent<SetActive_0> ());
	}

}
