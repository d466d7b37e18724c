using UnityEngine;

public class RotateBy : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Swings 400 degrees one way then back, without end.
		iTween.RotateBy(gameObject,iTween.Hash("z",-400f,"speed",45f,"delay",0f,"looptype",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
