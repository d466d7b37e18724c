/*
 * Bobs the object 0.2 units down from its starting y and back forever, each leg taking half a
 * second.
 */
using UnityEngine;

public class DownArrowEffect : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		iTween.MoveTo (gameObject, iTween.Hash ("y", gameObject.transform.position.y-0.2f, "easeType", iTween.EaseType.easeOutSine, "time", 0.5f,"loopType",iTween.LoopType.pingPong));
	}
}
