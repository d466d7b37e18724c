/*
 * Runs the last screen, where the player picks one of six backgrounds and then sees a service
 * pop-up or moves on. Start loads the wash, repair and oil sprites for the current carNumber into
 * the three service pop-ups. Each Final_SceneN handler for backgrounds 2 to 6 first checks
 * coin_score against a price and a PlayerPrefs unlock flag. If that background is locked and
 * unaffordable, the handler shows its unlock pop-up; otherwise it pays once, stores the flag, and
 * shows the first service pop-up whose progress value is low, or loads scene 3. Pop-ups are shown
 * by adding Scale_1 and hidden by adding Scale_0.
 */
using UnityEngine;
using UnityEngine.UI;

//Final Screen (Last Screen)
public class Final : MonoBehaviour
{
    /// <summary>
    /// The three service pop-ups, filled in Start from the wash_pop_up, repair_pop_up and
    /// oil_pop_up folders respectively.
    /// </summary>
    public GameObject pop_up_1;
    public GameObject pop_up_2;
    public GameObject pop_up_3;
    /// <summary>
    /// unlock_pop_up1 to unlock_pop_up5 belong in order to backgrounds 2 to 6, with prices 2000,
    /// 4000, 6000, 8000 and 9000.
    /// </summary>
    public GameObject unlock_pop_up1;
    public GameObject unlock_pop_up2;
    public GameObject unlock_pop_up3;
    public GameObject unlock_pop_up4;
    public GameObject unlock_pop_up5;

    // Use this for initialization
    void Start()
    {
        // Each folder needs a sprite named after every car number; Resources.Load returns null for
        // a missing one, which leaves that pop-up with no sprite.
        pop_up_1.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("wash_pop_up/" + GameManager.Instance.carNumber);
        pop_up_2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("repair_pop_up/" + GameManager.Instance.carNumber);
		pop_up_3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("oil_pop_up/" + GameManager.Instance.carNumber);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Background 1 has no price or unlock flag, so it goes straight to the pop-up chain. The
    /// checks run in fixed order: with green_Img1 = 0.7 and green_Img3 = 0.3 the repair pop-up
    /// shows, and with green_Img1 = 0.2 the wash pop-up shows whatever the other values are.
    /// </summary>
    void Final_Scene1()
    {
           	// Both ends of the range are inclusive, so 0 and 0.4 count as low, while a negative
           	// value is treated like a high one.
           	if (GameManager.Instance.green_Img1 >= 0 && GameManager.Instance.green_Img1 <= .4f)
           	{
				//Pop-Up Wash/Wax for Backgorund1
				pop_up_1.AddComponent<Scale_1>();
           	}
           	else if (GameManager.Instance.green_Img3 >= 0 && GameManager.Instance.green_Img3 <= .4f)
           	{
				//Pop-Up For Repair Shop for Backgorund1
				pop_up_2.AddComponent<Scale_1>();
           	}
           	else if (GameManager.Instance.green_Img4 >= 0 && GameManager.Instance.green_Img4 <= .4f)
           	{               
				//Pop-Up For Oil Change Shop for Backgorund1
				pop_up_3.AddComponent<Scale_1>();
           	}
           	else
           	{
               // Loads build index 3 when none of the three values lies in 0 to 0.4.
               Application.LoadLevel(3);
           	}

    }


    /// <summary>
    /// The unlock pop-up shows only when coins are short and the flag is not 1, so a background
    /// already bought stays usable at any coin count. For example, coin_score 1500 with no flag
    /// shows unlock_pop_up1, while coin_score 2500 with no flag pays and leaves 500.
    /// </summary>
    void Final_Scene2()
    {
        //Unlock Function
        if (GameManager.Instance.coin_score < 2000 && PlayerPrefs.GetInt("GameManager.Instance.final_scene2") != 1)
        {
			//Pop-Up For Unlock Background2
			unlock_pop_up1.AddComponent<Scale_1>();
        }
        else
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so this branch is the first entry
            // after the player can afford the price; later entries see 1 and skip payment.
            if (PlayerPrefs.GetInt("GameManager.Instance.final_scene2") == 0)
            {
                // Hides the lock child by scaling it to zero. This runs before the deduction, so
                // if no object named final_scene2 exists, the exception stops the purchase before
                // any coins are taken.
                GameObject.Find("final_scene2").transform.GetChild(0).transform.localScale = Vector3.zero;
                GameManager.Instance.coin_score = GameManager.Instance.coin_score - 2000;
                GameManager.Instance.final_scene2 = 1;
                // The key is the literal text in the quotes and must match the two reads above
                // exactly for the unlock to be remembered.
                PlayerPrefs.SetInt("GameManager.Instance.final_scene2", GameManager.Instance.final_scene2);
            }


            // The same wash, repair and oil chain as Final_Scene1, reached only once the
            // background is unlocked.
            if (GameManager.Instance.green_Img1 >= 0 && GameManager.Instance.green_Img1 <= .4f)
            {
				//Pop-Up Wash/Wax for Backgorund2
				pop_up_1.AddComponent<Scale_1>();
            }
            else if (GameManager.Instance.green_Img3 >= 0 && GameManager.Instance.green_Img3 <= .4f)
            {
				//Pop-Up For Repair Shop for Backgorund2
				pop_up_2.AddComponent<Scale_1>();
            }
            else if (GameManager.Instance.green_Img4 >= 0 && GameManager.Instance.green_Img4 <= .4f)
            {               
				//Pop-Up For Oil Change Shop for Backgorund2
				pop_up_3.AddComponent<Scale_1>();
            }
            else
            {
                Application.LoadLevel(3);
            }
        }

    }


    /// <summary>
    /// Same flow as Final_Scene2, with price 4000, the final_scene3 key and object, and
    /// unlock_pop_up2.
    /// </summary>
    void Final_Scene3()
    {
        if (GameManager.Instance.coin_score < 4000 && PlayerPrefs.GetInt("GameManager.Instance.final_scene3") != 1)
        {
			//Pop-Up For Unlock Background3
			unlock_pop_up2.AddComponent<Scale_1>();
        }
        else
        {
            if (PlayerPrefs.GetInt("GameManager.Instance.final_scene3") == 0)
            {
                GameObject.Find("final_scene3").transform.GetChild(0).transform.localScale = Vector3.zero;
                GameManager.Instance.coin_score = GameManager.Instance.coin_score - 4000;
                GameManager.Instance.final_scene3 = 1;
                PlayerPrefs.SetInt("GameManager.Instance.final_scene3", GameManager.Instance.final_scene3);
            }


            if (GameManager.Instance.green_Img1 >= 0 && GameManager.Instance.green_Img1 <= .4f)
            {
				//Pop-Up Wash/Wax for Backgorund3
				pop_up_1.AddComponent<Scale_1>();
            }
            else if (GameManager.Instance.green_Img3 >= 0 && GameManager.Instance.green_Img3 <= .4f)
            {
				//Pop-Up For Repair Shop for Backgorund3
				pop_up_2.AddComponent<Scale_1>();
            }
            else if (GameManager.Instance.green_Img4 >= 0 && GameManager.Instance.green_Img4 <= .4f)
            {               
				//Pop-Up For Oil Change Shop for Backgorund3
				pop_up_3.AddComponent<Scale_1>();
            }
            else
            {
                Application.LoadLevel(3);
            }
        }

    }


    /// <summary>
    /// Same flow as Final_Scene2, with price 6000, the final_scene4 key and object, and
    /// unlock_pop_up3.
    /// </summary>
    void Final_Scene4()
    {
        if (GameManager.Instance.coin_score < 6000 && PlayerPrefs.GetInt("GameManager.Instance.final_scene4") != 1)
        {
			//Pop-Up For Unlock Background4
			unlock_pop_up3.AddComponent<Scale_1>();
        }
        else
        {
            if (PlayerPrefs.GetInt("GameManager.Instance.final_scene4") == 0)
            {
                GameObject.Find("final_scene4").transform.GetChild(0).transform.localScale = Vector3.zero;
                GameManager.Instance.coin_score = GameManager.Instance.coin_score - 6000;
                GameManager.Instance.final_scene4 = 1;
                PlayerPrefs.SetInt("GameManager.Instance.final_scene4", GameManager.Instance.final_scene4);
            }


            if (GameManager.Instance.green_Img1 >= 0 && GameManager.Instance.green_Img1 <= .4f)
            {
				//Pop-Up Wash/Wax for Backgoound4
				pop_up_1.AddComponent<Scale_1>();
            }
            else if (GameManager.Instance.green_Img3 >= 0 && GameManager.Instance.green_Img3 <= .4f)
            {
				//Pop-Up For Repair Shop for Backgorund4
				pop_up_2.AddComponent<Scale_1>();
            }
            else if (GameManager.Instance.green_Img4 >= 0 && GameManager.Instance.green_Img4 <= .4f)
            {               
				//Pop-Up For Oil Change Shop for Backgorund4
				pop_up_3.AddComponent<Scale_1>();
            }
            else
            {
                Application.LoadLevel(3);
            }
        }

    }


    /// <summary>
    /// Same flow as Final_Scene2, with price 8000, the final_scene5 key and object, and
    /// unlock_pop_up4.
    /// </summary>
    void Final_Scene5()
    {
        if (GameManager.Instance.coin_score < 8000 && PlayerPrefs.GetInt("GameManager.Instance.final_scene5") != 1)
        {
			//Pop-Up For Unlock Background5
			unlock_pop_up4.AddComponent<Scale_1>();
        }
        else
        {
            if (PlayerPrefs.GetInt("GameManager.Instance.final_scene5") == 0)
            {
                GameObject.Find("final_scene5").transform.GetChild(0).transform.localScale = Vector3.zero;
                GameManager.Instance.coin_score = GameManager.Instance.coin_score - 8000;
                GameManager.Instance.final_scene5 = 1;
                PlayerPrefs.SetInt("GameManager.Instance.final_scene5", GameManager.Instance.final_scene5);
            }


            if (GameManager.Instance.green_Img1 >= 0 && GameManager.Instance.green_Img1 <= .4f)
            {
				//Pop-Up Wash/Wax for Backgoound5
				pop_up_1.AddComponent<Scale_1>();
            }
            else if (GameManager.Instance.green_Img3 >= 0 && GameManager.Instance.green_Img3 <= .4f)
            {
				//Pop-Up For Repair Shop for Backgorund5
				pop_up_2.AddComponent<Scale_1>();
            }
            else if (GameManager.Instance.green_Img4 >= 0 && GameManager.Instance.green_Img4 <= .4f)
            {               
				//Pop-Up For Oil Change Shop for Backgorund5
				pop_up_3.AddComponent<Scale_1>();
            }
            else
            {
                Application.LoadLevel(3);
            }
        }

    }
    /// <summary>
    /// Same flow as Final_Scene2, with price 9000, the final_scene6 key and object, and
    /// unlock_pop_up5.
    /// </summary>
    void Final_Scene6()
    {
        if (GameManager.Instance.coin_score < 9000 && PlayerPrefs.GetInt("GameManager.Instance.final_scene6") != 1)
        {
			//Pop-Up For Unlock Background6
			unlock_pop_up5.AddComponent<Scale_1>();
        }
        else
        {
            if (PlayerPrefs.GetInt("GameManager.Instance.final_scene6") == 0)
            {
                GameObject.Find("final_scene6").transform.GetChild(0).transform.localScale = Vector3.zero;
                GameManager.Instance.coin_score = GameManager.Instance.coin_score - 9000;
                GameManager.Instance.final_scene6 = 1;
                PlayerPrefs.SetInt("GameManager.Instance.final_scene6", GameManager.Instance.final_scene6);
            }


            if (GameManager.Instance.green_Img1 >= 0 && GameManager.Instance.green_Img1 <= .4f)
            {
				//Pop-Up Wash/Wax for Backgoound6
				pop_up_1.AddComponent<Scale_1>();
            }
            else if (GameManager.Instance.green_Img3 >= 0 && GameManager.Instance.green_Img3 <= .4f)
            {
				//Pop-Up For Repair Shop for Backgorund6
				pop_up_2.AddComponent<Scale_1>();
            }
            else if (GameManager.Instance.green_Img4 >= 0 && GameManager.Instance.green_Img4 <= .4f)
            {               
				//Pop-Up For Oil Change Shop for Backgorund6
				pop_up_3.AddComponent<Scale_1>();
            }
            else
            {
                Application.LoadLevel(3);
            }

        }
    }


    /// <summary>
    /// Cross_Button, Cross_Button1 and Cross_Button2 close the wash, repair and oil pop-ups by
    /// adding Scale_0, the counterpart of the Scale_1 that opened them.
    /// </summary>
    void Cross_Button()
    {
        pop_up_1.AddComponent<Scale_0>();
    }
    void Cross_Button1()
    {
        pop_up_2.AddComponent<Scale_0>();
    }
    void Cross_Button2()
    {
        pop_up_3.AddComponent<Scale_0>();
    }
    /// <summary>
    /// Cross_Button3 to Cross_Button7 close unlock_pop_up1 to unlock_pop_up5 in order, which are
    /// the pop-ups for backgrounds 2 to 6.
    /// </summary>
    void Cross_Button3()
    {
        unlock_pop_up1.AddComponent<Scale_0>();
    }
    void Cross_Button4()
    {
        unlock_pop_up2.AddComponent<Scale_0>();
    }
    void Cross_Button5()
    {
        unlock_pop_up3.AddComponent<Scale_0>();
    }
    void Cross_Button6()
    {
        unlock_pop_up4.AddComponent<Scale_0>();
    }
    void Cross_Button7()
    {
        unlock_pop_up5.AddComponent<Scale_0>();
    }
}
