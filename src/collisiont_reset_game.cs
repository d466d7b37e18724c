/*
 * Reacts when this object's 2D trigger meets a collider tagged Finish. It lowers four shared
 * levels on GameManager.Instance by 0.2 each and sorts each result into a band that sets that
 * level's four integer markers. The third level also sets four fill amounts. It then saves every
 * value to PlayerPrefs and reloads the current scene. Start reads the four levels back from
 * PlayerPrefs, so each reload continues from the levels saved before it. check_component is needed
 * in both places: Start reads its children, and the trigger uses it as a gate.
 */
using UnityEngine;

public class collisiont_reset_game : MonoBehaviour {

    public GameObject OtherGameObject;
    /// <summary>
    /// Optional prefab. When assigned, each qualifying trigger contact spawns one copy at this
    /// object's position with no rotation.
    /// </summary>
    public GameObject Particles;
    /// <summary>
    /// A second optional prefab, spawned the same way right after Particles.
    /// </summary>
    public GameObject Particles1;
    public GameObject Coin_Score;
    /// <summary>
    /// Gates the trigger handler: while it is unassigned or destroyed, Unity's bool conversion
    /// gives false and Finish contacts are ignored.
    /// </summary>
    public GameObject check_component;
    public GameObject remove_drag;
    public float itween_time = 2.0f;
    public float Alpha_Value;
    public float itween_delay;
    public int ScriptNumber = 1;

    /// <summary>
    /// Start overwrites any Inspector value with the number of Collider2D components on
    /// check_component and its active descendants.
    /// </summary>
    public int CollisionCounterLimit;

    int collisionCounter;

    public float call_to_fucntion_time = 3.0f;


	void Start () {
        CollisionCounterLimit = check_component.GetComponentsInChildren<Collider2D>().Length;
        collisionCounter = 0;
        // PlayerPrefs.GetFloat returns 0 for a key that was never saved. On a first run every
        // level therefore starts at 0, and the first Finish contact takes it to -0.2, where none
        // of the bands below match.
        GameManager.Instance.green_Img1 = PlayerPrefs.GetFloat("green_image1");
        GameManager.Instance.green_Img2 = PlayerPrefs.GetFloat("green_image2");
        GameManager.Instance.green_Img3 = PlayerPrefs.GetFloat("green_image3");
        GameManager.Instance.green_Img4 = PlayerPrefs.GetFloat("green_image4");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Runs for every trigger contact, but only a Finish-tagged contact while check_component is
    /// set does anything. Each such contact schedules a scene restart 0.2 s later. Another
    /// qualifying contact before the restart subtracts 0.2 again and saves again.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {

        if (check_component && (other.gameObject.tag == "Finish"))
        {
            if (Particles)
            {
                Instantiate(Particles, this.gameObject.transform.position, Quaternion.identity);
            }

            if (Particles1)
            {
                Instantiate(Particles1, this.gameObject.transform.position, Quaternion.identity);
            }

            // Each level drops by 0.2 per contact with no lower bound here. For example, a saved
            // 0.5 becomes about 0.3 and lands in the [0.2, 0.4) band further down.
            GameManager.Instance.green_Img1 = GameManager.Instance.green_Img1 - 0.2f;
            GameManager.Instance.green_Img2 = GameManager.Instance.green_Img2 - 0.2f;
            GameManager.Instance.green_Img3 = GameManager.Instance.green_Img3 - 0.2f;
            GameManager.Instance.green_Img4 = GameManager.Instance.green_Img4 - 0.2f; 

            // Band [0, 0.2): the level is clamped to 0 and its markers get the base values 2, 4,
            // 6, 8. This band is tested first, and a clamped 0 cannot match any later band, so
            // each level ends in at most one band. Negative levels match no band and keep their
            // earlier markers.
            if (GameManager.Instance.green_Img1 >= 0)
            {
                if(GameManager.Instance.green_Img1 < 0.2f)
                {
                    GameManager.Instance.green_Img1 = 0f;
                    GameManager.Instance.green_image1_2f = 2;
                    GameManager.Instance.green_image1_4f = 4;
                    GameManager.Instance.green_image1_6f = 6;
                    GameManager.Instance.green_image1_8f = 8;
                }
                
            }

            if (GameManager.Instance.green_Img2 >= 0)
            {
                if (GameManager.Instance.green_Img2 < 0.2f)
                {
                    GameManager.Instance.green_Img2 = 0f;
                    GameManager.Instance.green_image2_2f = 2;
                    GameManager.Instance.green_image2_4f = 4;
                    GameManager.Instance.green_image2_6f = 6;
                    GameManager.Instance.green_image2_8f = 8;
                }
                
            }

            // Only the third level drives the four fill amounts; in this band they all go to 0.
            if (GameManager.Instance.green_Img3 >= 0)
            {
                if (GameManager.Instance.green_Img3 < 0.2f)
                {
                    GameManager.Instance.green_Img3 = 0f;
                    GameManager.Instance.green_image3_2f = 2;
                    GameManager.Instance.green_image3_4f = 4;
                    GameManager.Instance.green_image3_6f = 6;
                    GameManager.Instance.green_image3_8f = 8;
                    GameManager.Instance.fill_amount_engine_circle = 0;
                    GameManager.Instance.fill_amount_battery_circle = 0;
                    GameManager.Instance.fill_amount_petrol_circle = 0;
                    GameManager.Instance.fill_amount_wire_frame_circle = 0;

                }
                
            }

            if (GameManager.Instance.green_Img4 >= 0)
            {
                if (GameManager.Instance.green_Img4 < 0.2f)
                {
                    GameManager.Instance.green_Img4 = 0f;
                    GameManager.Instance.green_image4_2f = 2;
                    GameManager.Instance.green_image4_4f = 4;
                    GameManager.Instance.green_image4_6f = 6;
                    GameManager.Instance.green_image4_8f = 8;
                }
                
            }

            /// first part

            if (GameManager.Instance.green_Img1 >= 0.2f)
            {
                // Band [0.2, 0.4): the first marker rises from 2 to 22 while the other three keep
                // their base values. The level itself is left unclamped.
                if (GameManager.Instance.green_Img1 < 0.4f)
                {

                    GameManager.Instance.green_image1_2f = 22;
                    GameManager.Instance.green_image1_4f = 4;
                    GameManager.Instance.green_image1_6f = 6;
                    GameManager.Instance.green_image1_8f = 8;
                }
                

            }

            if (GameManager.Instance.green_Img2 >= 0.2f)
            {
                if (GameManager.Instance.green_Img2 < 0.4f)
                {
                    GameManager.Instance.green_image2_2f = 22;
                    GameManager.Instance.green_image2_4f = 4;
                    GameManager.Instance.green_image2_6f = 6;
                    GameManager.Instance.green_image2_8f = 8;
                }
                
            }

            // For the third level, this band sets all four fill amounts to 0.2.
            if (GameManager.Instance.green_Img3 >= 0.2f)
            {
                if (GameManager.Instance.green_Img3 < 0.4f)
                {
                    GameManager.Instance.green_image3_2f = 22;
                    GameManager.Instance.green_image3_4f = 4;
                    GameManager.Instance.green_image3_6f = 6;
                    GameManager.Instance.green_image3_8f = 8;
                    GameManager.Instance.fill_amount_engine_circle = 0.2f;
                    GameManager.Instance.fill_amount_battery_circle = 0.2f;
                    GameManager.Instance.fill_amount_petrol_circle = 0.2f;
                    GameManager.Instance.fill_amount_wire_frame_circle = 0.2f;

                }
                
            }


            if (GameManager.Instance.green_Img4 >= 0.2f)
            {
                if (GameManager.Instance.green_Img4 < 0.4f)
                {
                    GameManager.Instance.green_image4_2f = 22;
                    GameManager.Instance.green_image4_4f = 4;
                    GameManager.Instance.green_image4_6f = 6;
                    GameManager.Instance.green_image4_8f = 8;
                }
                
            }

            /// second part

            if (GameManager.Instance.green_Img1 >= 0.4f)
            {
                // Band [0.4, 0.6): the first two markers take their raised values, 22 and 44.
                if (GameManager.Instance.green_Img1 < 0.6f)
                {
                    GameManager.Instance.green_image1_2f = 22;
                    GameManager.Instance.green_image1_4f = 44;
                    GameManager.Instance.green_image1_6f = 6;
                    GameManager.Instance.green_image1_8f = 8;
                }
                
            }

            if (GameManager.Instance.green_Img2 >= 0.4f)
            {
                if (GameManager.Instance.green_Img2 < 0.6f)
                {
                    GameManager.Instance.green_image2_2f = 22;
                    GameManager.Instance.green_image2_4f = 44;
                    GameManager.Instance.green_image2_6f = 6;
                    GameManager.Instance.green_image2_8f = 8;
                }
                
            }

            // The fill amounts become 0.6 here, not 0.4. Across the bands the third level maps to
            // fills of 0, 0.2, 0.6 and 0.8 in order.
            if (GameManager.Instance.green_Img3 >= 0.4f)
            {
                if (GameManager.Instance.green_Img3 < 0.6f)
                {
                    GameManager.Instance.green_image3_2f = 22;
                    GameManager.Instance.green_image3_4f = 44;
                    GameManager.Instance.green_image3_6f = 6;
                    GameManager.Instance.green_image3_8f = 8;
                    GameManager.Instance.fill_amount_engine_circle = 0.6f;
                    GameManager.Instance.fill_amount_battery_circle = 0.6f;
                    GameManager.Instance.fill_amount_petrol_circle = 0.6f;
                    GameManager.Instance.fill_amount_wire_frame_circle = 0.6f;
                }
                
            }

            if (GameManager.Instance.green_Img4 >= 0.4f)
            {
                if (GameManager.Instance.green_Img4 < 0.6f)
                {
                    GameManager.Instance.green_image4_2f = 22;
                    GameManager.Instance.green_image4_4f = 44;
                    GameManager.Instance.green_image4_6f = 6;
                    GameManager.Instance.green_image4_8f = 8;
                }
                
            }

            /// third part

            if (GameManager.Instance.green_Img1 >= 0.6f)
            {
                // Band [0.6, 0.8): the first three markers are raised to 22, 44 and 66. The fourth
                // marker is 8 in every band. A level of 0.8 or more matches no band and keeps its
                // previous markers and fill amounts.
                if (GameManager.Instance.green_Img1 < 0.8f)
                {
                    GameManager.Instance.green_image1_2f = 22;
                    GameManager.Instance.green_image1_4f = 44;
                    GameManager.Instance.green_image1_6f = 66;
                    GameManager.Instance.green_image1_8f = 8;
                }
                
            }

            if (GameManager.Instance.green_Img2 >= 0.6f)
            {
                if (GameManager.Instance.green_Img2 < 0.8f)
                {
                    GameManager.Instance.green_image2_2f = 22;
                    GameManager.Instance.green_image2_4f = 44;
                    GameManager.Instance.green_image2_6f = 66;
                    GameManager.Instance.green_image2_8f = 8;
                }
                
            }

            // For the third level, this band sets all four fill amounts to 0.8.
            if (GameManager.Instance.green_Img3 >= 0.6f)
            {
                if (GameManager.Instance.green_Img3 < 0.8f)
                {
                    GameManager.Instance.green_image3_2f = 22;
                    GameManager.Instance.green_image3_4f = 44;
                    GameManager.Instance.green_image3_6f = 66;
                    GameManager.Instance.green_image3_8f = 8;
                    GameManager.Instance.fill_amount_engine_circle = 0.8f;
                    GameManager.Instance.fill_amount_battery_circle = 0.8f;
                    GameManager.Instance.fill_amount_petrol_circle = 0.8f;
                    GameManager.Instance.fill_amount_wire_frame_circle = 0.8f;
                }
                
            }

            if (GameManager.Instance.green_Img4 >= 0.6f)
            {
                if (GameManager.Instance.green_Img4 < 0.8f)
                {
                    GameManager.Instance.green_image4_2f = 22;
                    GameManager.Instance.green_image4_4f = 44;
                    GameManager.Instance.green_image4_6f = 66;
                    GameManager.Instance.green_image4_8f = 8;
                }
                
            }


            // Every marker is saved, including the _10f values this method never changes, so those
            // keep whatever GameManager already holds.
            PlayerPrefs.SetInt("green_image1_2f", GameManager.Instance.green_image1_2f);
            PlayerPrefs.SetInt("green_image1_4f", GameManager.Instance.green_image1_4f);
            PlayerPrefs.SetInt("green_image1_6f", GameManager.Instance.green_image1_6f);
            PlayerPrefs.SetInt("green_image1_8f", GameManager.Instance.green_image1_8f);
            PlayerPrefs.SetInt("green_image1_10f", GameManager.Instance.green_image1_10f);

            PlayerPrefs.SetInt("green_image2_2f", GameManager.Instance.green_image2_2f);
            PlayerPrefs.SetInt("green_image2_4f", GameManager.Instance.green_image2_4f);
            PlayerPrefs.SetInt("green_image2_6f", GameManager.Instance.green_image2_6f);
            PlayerPrefs.SetInt("green_image2_8f", GameManager.Instance.green_image2_8f);
            PlayerPrefs.SetInt("green_image2_10f", GameManager.Instance.green_image2_10f);

            PlayerPrefs.SetInt("green_image3_2f", GameManager.Instance.green_image3_2f);
            PlayerPrefs.SetInt("green_image3_4f", GameManager.Instance.green_image3_4f);
            PlayerPrefs.SetInt("green_image3_6f", GameManager.Instance.green_image3_6f);
            PlayerPrefs.SetInt("green_image3_8f", GameManager.Instance.green_image3_8f);
            PlayerPrefs.SetInt("green_image3_10f", GameManager.Instance.green_image3_10f);

            PlayerPrefs.SetInt("green_image4_2f", GameManager.Instance.green_image4_2f);
            PlayerPrefs.SetInt("green_image4_4f", GameManager.Instance.green_image4_4f);
            PlayerPrefs.SetInt("green_image4_6f", GameManager.Instance.green_image4_6f);
            PlayerPrefs.SetInt("green_image4_8f", GameManager.Instance.green_image4_8f);
            PlayerPrefs.SetInt("green_image4_10f", GameManager.Instance.green_image4_10f);

            // The wire frame fill is stored under wireframe_current_value rather than a key named
            // after its field, so any reader must use that key.
            PlayerPrefs.SetFloat("fill_amount_engine_circle", GameManager.Instance.fill_amount_engine_circle);
            PlayerPrefs.SetFloat("fill_amount_battery_circle", GameManager.Instance.fill_amount_battery_circle);
            PlayerPrefs.SetFloat("fill_amount_petrol_circle", GameManager.Instance.fill_amount_petrol_circle);
            PlayerPrefs.SetFloat("wireframe_current_value", GameManager.Instance.fill_amount_wire_frame_circle);

            // The decremented levels are saved so that Start in the reloaded scene resumes from
            // them. A fifth level is saved as it stands, although Start here loads only four.
            PlayerPrefs.SetFloat("green_image1", GameManager.Instance.green_Img1);
            PlayerPrefs.SetFloat("green_image2", GameManager.Instance.green_Img2);
            PlayerPrefs.SetFloat("green_image3", GameManager.Instance.green_Img3);
            PlayerPrefs.SetFloat("green_image4", GameManager.Instance.green_Img4);
            PlayerPrefs.SetFloat("green_image5", GameManager.Instance.green_Img5);

            // Invoke finds Process_Complete by name, so renaming that method without updating this
            // string silently stops the reload.
            Invoke("Process_Complete", 0.2f); 
        }//end Check condition
    }


    /// <summary>
    /// Destroys this object and reloads the active scene by its index. If the reloaded scene holds
    /// this component, its Start then reads the levels just saved.
    /// </summary>
    void Process_Complete()
    {
        Destroy(this.gameObject);

        Application.LoadLevel(Application.loadedLevel);
    }
}
