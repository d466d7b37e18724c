/*
 * On start, sets this object's sprite from the Resources path folder_name/sprite_name, or to null
 * if none exists.
 */
using UnityEngine;

public class Sprite_Change : MonoBehaviour
{
    public string folder_name;
    public string sprite_name;


    void Start()
    {

        gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load
            <Sprite>(folder_name + "/" + sprite_name);

    }

    void Update()
    {

    }
}
