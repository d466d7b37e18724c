using UnityEngine;

public class Rotation1 : MonoBehaviour
{
	public int time=2;
	public float zRotation=2880f;
	// Use this for initialization
	void Start()
	{
		iTween.RotateTo (gameObject, iTween.Hash ("z", zRotation, "time", time, "delay", 0f, "easeType", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.none));
		// Removes the component after 2 seconds whatever the value of time; the tween it began
		// keeps going.
		Destroy (gameObject.GetComponent<Rotation1> (), 2);
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
