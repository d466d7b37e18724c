/*
 * Hides this object's SpriteRenderer once at start, then removes this component.
 */
using UnityEngine;

public class Sprite_0 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GetComponent<SpriteRenderer>().enabled = false;
        Destory_Complete();
    }



    void Destory_Complete()
    {
        Destroy(gameObject.GetComponent<Sprite_0>());
    }
}
