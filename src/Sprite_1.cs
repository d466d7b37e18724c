/*
 * Shows this object's SpriteRenderer once at start, then removes this component.
 */
using UnityEngine;

public class Sprite_1 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GetComponent<SpriteRenderer>().enabled = true;
        Destory_Complete();
    }



    void Destory_Complete()
    {
        Destroy(gameObject.GetComponent<Sprite_1>());
    }
}
