/*
 * Acts as a trigger zone: when an object tagged Player enters, the referenced ColumnSpawnScript
 * spawns again and the player's parent object is destroyed five seconds later. Start records how
 * many 2D colliders sit under check_component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Winner1 : MonoBehaviour
{
    public GameObject check_component;
    public GameObject enable_jumper;
    public GameObject audio_sound;
    public GameObject audio_sound1;
    public GameObject OtherGameObject;
    public GameObject Particles;
    public GameObject Particles1;
    public ColumnSpawnScript column;
    public GameObject Coin_Score;
    public float Alpha_Value;
    public float itween_time = 2f;
    public float itween_delay;
    public int CollisionCounterLimit;
    private int collisionCounter;
    public int ScriptNumber = 1;
    public float call_to_fucntion_time = 3f;
    // Start is called before the first frame update
    void Start()
    {
        // GetComponentsInChildren also returns check_component's own colliders, so they are
        // counted too.
        CollisionCounterLimit = check_component.GetComponentsInChildren<Collider2D>().Length;
        collisionCounter = 0;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            column.SpawnLoop();

            // The parent is destroyed, taking its whole hierarchy; the Player object must have a
            // parent.
            Destroy(other.gameObject.transform.parent.gameObject, 5f);
        }
    }

    void SpawnLoop1() {

    }


}
