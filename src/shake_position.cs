using UnityEngine;

public class shake_position : MonoBehaviour {

	// Use this for initialization

    public float shake_positions;
    public float time_move = 1.0f;
	void Start () {
        // The x amount is shake_positions, wherever the object stands. The onstart and oncomplete
        // callbacks are sent by name to this object, and pingPong repeats the shake indefinitely.
        iTween.ShakePosition(this.gameObject, iTween.Hash("x", shake_positions, "time", time_move, "delay", 1.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "onstart", "Start_Test", "onstarttarget", this.gameObject, "oncomplete", "Complete_Test", "oncompletetarget", this.gameObject));
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
