using UnityEngine;

public class ArrowEffect : MonoBehaviour
{
	
	// Use this for initialization
	void Start()
	{
		// Only x is scaled, to 0.98, giving a slight pulse that goes back and forth forever.
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.98, "loopType", iTween.LoopType.pingPong, "speed", 0.1f, "easeType", iTween.EaseType.linear));
		
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
