using UnityEngine;

public class ButtonEffect : MonoBehaviour
{
	
	// Use this for initialization
	void Start()
	{
		// Starts at +5 degrees so the ping-pong to -5 swings evenly about zero.
		gameObject.transform.Rotate(new Vector3(0,0,5));
		iTween.RotateTo(gameObject,iTween.Hash("z",-5f,"loopType",iTween.LoopType.pingPong,"speed",45f,"easeType",iTween.EaseType.linear));
		
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
}
