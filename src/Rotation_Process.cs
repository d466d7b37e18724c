using UnityEngine;

public class Rotation_Process : MonoBehaviour
{
    public float rotation_value;
    public float rotation_time;
    public float delay_time;


    // Start is called before the first frame update
    void Start()
    {
        // Turns to absolute z angle rotation_value and back, each leg taking rotation_time
        // seconds, looping forever.
        iTween.RotateTo(this.gameObject, iTween.Hash("z", rotation_value, "time", rotation_time, "delay", delay_time, "easetype",
            iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "onstart", "Start_Test",
            "onstarttarget", this.gameObject, "oncomplete", "Complete_Dryer1", "oncompletetarget", this.gameObject));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
