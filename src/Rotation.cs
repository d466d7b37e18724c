using UnityEngine;

public class Rotation : MonoBehaviour
{
		
		// Use this for initialization
	void Start()
	{
		gameObject.transform.Rotate(new Vector3(0,0,5));
		// Spins to -15000 degrees at a fixed speed without looping, so the spin stops once it
		// arrives.
		iTween.RotateTo(gameObject,iTween.Hash("z",-15000f,"speed",20f,"easeType",iTween.EaseType.linear));
	
	}
		
		// Update is called once per frame
	void Update()
	{
	}
		
}
