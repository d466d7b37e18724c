/*
 * Moves this object toward position_move and back in an endless linear ping-pong, and every two
 * seconds after a one second wait spawns a random prefab from Resources/Germs at its current
 * position.
 */
using System;
using UnityEngine;

public class Scene_9 : MonoBehaviour
{

    public Transform position_move;
    public float time = 30f;
    public float delay = 2f;


    void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash
                      ("position", position_move.position, "time", time, "delay", delay, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

        InvokeRepeating("Germs_Instantiation", 1f, 2f);
        Invoke("AdsShow", 4f);

    }

    


    void AdsShow()
    {

    }

    void Update()
    {
      

    }


    void Germs_Instantiation()
    {

        UnityEngine.Object[] germs = Resources.LoadAll("Germs");

        // The integer Range(0, 10) yields 0 to 9, so Germs must hold at least ten assets.
        GameObject germ = germs[UnityEngine.Random.Range (0, 10)] as GameObject;
        Instantiate(germ, this.gameObject.transform.position, Quaternion.identity);
    
    }





}
