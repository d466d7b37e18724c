/*
 * Pulses the button between its starting scale and 0.06 larger on x and y every half second; z is
 * set to 0.
 */
using UnityEngine;

public class PlayButtonTween : MonoBehaviour
{
	
	void Start()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(gameObject.transform.localScale.x + 0.06f, gameObject.transform.localScale.y + 0.06f, 0f), "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
}
