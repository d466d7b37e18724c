/*
 * Drives one car along five stops in a scene, moving the car, camera and decoration bars together.
 * Start dresses the generic car1, tire and sticker objects from per-car placeholder objects and
 * Resources sprites chosen by GameManager values, then may jump straight to a saved stop. Each
 * Direct_StopN sets the target stop and camera X and calls Car_Run_To_Stop, which starts the
 * iTween moves; Complete_Test runs when the car arrives and chains to Scale_Popup through a second
 * camera tween. Car_Move_Forward and Car_Move_Backward step through the Direct_StopN methods by
 * name with SendMessage, and load another scene when stepping past either end.
 */
using UnityEngine;

public class Test_Manue : MonoBehaviour {
	/// <summary>
	/// Target points, indexed by stop_Number (0 to 4); Car_Run_To_Stop moves this object to
	/// stop[which_Stop].
	/// </summary>
	public Transform[] stop;
	public int stop_Number;
	public GameObject front_Tire;
	public GameObject back_Tire;
	public float car_Speed;
	public float tire_Speed;
	/// <summary>
	/// Index of the stop most recently reached; Complete_Test updates it only after using the old
	/// value to pick a pop_color object.
	/// </summary>
	private int last_Stop;
	/// <summary>
	/// One-based number of the Direct_StopN method to call next, kept between 0 and 5 by the move
	/// methods and reset to stop_Number + 1 on each arrival.
	/// </summary>
	private int stop_one_by_one;
	public int test_Value;
	/// <summary>
	/// When assigned, each Direct_StopN call adds a Scale_0 component to it.
	/// </summary>
	public GameObject off_pop_up;

	// Use this for initialization
	void Awake () 
	{
	}
		
	void Start () {

		stop_Number = 0;
		last_Stop = 0;
		stop_one_by_one = 1;
		// Object names and resource paths are built from GameManager numbers; for carNumber 2 and
		// carColorNumber 3 this loads sprite "car2/3" and copies placement from "car02".
		GameObject.Find ("car1").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("car"+GameManager.Instance.carNumber+"/"+GameManager.Instance.carColorNumber);

		GameObject.Find ("car1").transform.localPosition = GameObject.Find("car0"+GameManager.Instance.carNumber).transform.localPosition;
		GameObject.Find ("car1").transform.localScale = GameObject.Find("car0"+GameManager.Instance.carNumber).transform.localScale;

		GameObject.Find ("tire1").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Tire/tire"+GameManager.Instance.tireNumber);
		GameObject.Find ("tire2").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Tire/tire"+GameManager.Instance.tireNumber);

		GameObject.Find ("tire1").transform.localPosition = GameObject.Find("front_Tire"+GameManager.Instance.carNumber).transform.localPosition;
		GameObject.Find ("tire2").transform.localPosition = GameObject.Find("back_Tire"+GameManager.Instance.carNumber).transform.localPosition;

		GameObject.Find ("tire1").transform.localScale = GameObject.Find("front_Tire"+GameManager.Instance.carNumber).transform.localScale;
		GameObject.Find ("tire2").transform.localScale = GameObject.Find("back_Tire"+GameManager.Instance.carNumber).transform.localScale;


		GameObject.Find ("emoji_sir").transform.localPosition = GameObject.Find("emoji_use"+GameManager.Instance.carNumber).transform.localPosition;
		GameObject.Find ("sticker_use").transform.localPosition = GameObject.Find("sticker_use"+GameManager.Instance.carNumber).transform.localPosition;
		GameObject.Find ("bubbles_soup").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("dust/"+GameManager.Instance.carNumber);
		GameObject.Find ("nose").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("nose/"+GameManager.Instance.carNumber);
		GameObject.Find ("nose").transform.localPosition = GameObject.Find("nose_"+GameManager.Instance.carNumber).transform.localPosition;
		GameObject.Find ("sticker_use").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("q"+GameManager.Instance.carNumber+"/"+GameManager.Instance.sticker_Number);
		GameObject.Find ("emoji_sir").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("cap"+GameManager.Instance.carNumber+"/"+GameManager.Instance.emoji_Number);

		// Child 3 of car1 holds the emoji renderer and child 2 the sticker renderer, so the child
		// order in the scene must not change.
		if (GameManager.Instance.emojies_use_non) 
		{
			GameObject.Find ("car1").transform.GetChild(3).GetComponent<SpriteRenderer> ().enabled = true;
		}
		else 
		{
			GameObject.Find ("car1").transform.GetChild(3).GetComponent<SpriteRenderer> ().enabled = false;
		}

		if (GameManager.Instance.stickers_use_non) 
		{
			GameObject.Find ("car1").transform.GetChild(2).GetComponent<SpriteRenderer> ().enabled = true;
		}
		else 
		{
			GameObject.Find ("car1").transform.GetChild(2).GetComponent<SpriteRenderer> ().enabled = false;
		}

		// Places stop1 to stop5 at children 0 to 4 of this car's "Car{n}_Stop" group, so that
		// group needs at least five children.
		for (int i = 1; i <= 5; i++) 
		{
			GameObject.Find ("stop" + i).transform.localPosition = GameObject.Find("Car"+GameManager.Instance.carNumber+"_Stop").transform.GetChild (i-1).transform.localPosition;
		}


		// A saved stop above zero jumps straight there; stop_one_by_one stays 1 until
		// Complete_Test resyncs it on arrival.
		if (GameManager.Instance.stop_Number > 0) 
		{
			SendMessage ("Direct_Stop" + GameManager.Instance.stop_Number);
		}

		Invoke ("AdsShow12", 3f);
	}

	void AdsShow12()
	{
	}

	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Each Direct_StopN uses zero-based stop N-1 and a fixed camera X (0, 19.22, 38.44, 50,
	/// 57.53), and sets both before Car_Run_To_Stop reads them.
	/// </summary>
	void Direct_Stop1()
	{
		stop_Number = 0;
		Debug.Log (stop_Number);
		GameManager.Instance.tk2dCamera_Position_X = 0;
		// Travel time in seconds equals the number of stops crossed; going from stop 0 to stop 3
		// gives car_Speed 3.
		car_Speed = stop_Number - last_Stop;
		car_Speed = Mathf.Abs (car_Speed);
		Car_Run_To_Stop (stop_Number);
		Stops_Buttons_Sprite_Change ();
		if (off_pop_up) 
		{
			off_pop_up.AddComponent<Scale_0> ();
		}
			
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BottomRight);
	}	

	void Direct_Stop2()
	{
		stop_Number = 1;
		Debug.Log (stop_Number);
		GameManager.Instance.tk2dCamera_Position_X = 19.22f;
		car_Speed = stop_Number - last_Stop;
		car_Speed = Mathf.Abs (car_Speed);
		Car_Run_To_Stop (stop_Number);
		Stops_Buttons_Sprite_Change ();
		if (off_pop_up) 
		{
			off_pop_up.AddComponent<Scale_0> ();
		}

		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BottomRight);
	}	

	void Direct_Stop3()
	{
		stop_Number = 2;
		Debug.Log (stop_Number);
		car_Speed = stop_Number - last_Stop;
		car_Speed = Mathf.Abs (car_Speed);
		GameManager.Instance.tk2dCamera_Position_X = 38.44f;
		Car_Run_To_Stop (stop_Number);
		Stops_Buttons_Sprite_Change ();
		if (off_pop_up) 
		{
			off_pop_up.AddComponent<Scale_0> ();
		}

		// Stop 3 is the only one that also calls ShowInterstitial and puts the banner at TopLeft.
		DorbeVan.ShowInterstitial ();
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.TopLeft);
	}	

	void Direct_Stop4()
	{
		stop_Number = 3;
		Debug.Log (stop_Number);
		car_Speed = stop_Number - last_Stop;
		car_Speed = Mathf.Abs (car_Speed);
		GameManager.Instance.tk2dCamera_Position_X = 50f;
		Car_Run_To_Stop (stop_Number);
		Stops_Buttons_Sprite_Change ();
		if (off_pop_up) 
		{
			off_pop_up.AddComponent<Scale_0> ();
		}
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BottomRight);
	}	

	void Direct_Stop5()
	{
		stop_Number = 4;
		Debug.Log (stop_Number);
		car_Speed = stop_Number - last_Stop;
		car_Speed = Mathf.Abs (car_Speed);
		GameManager.Instance.tk2dCamera_Position_X = 57.53f;
		Car_Run_To_Stop (stop_Number);
		Stops_Buttons_Sprite_Change ();
		if (off_pop_up) 
		{
			off_pop_up.AddComponent<Scale_0> ();
		}
        DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BottomRight);   
	}	

	void Direct_Stops(int stopNumber)
	{
		
	}

    /// <summary>
    /// Called from outside to step one stop ahead; beyond stop 5 it stays at 5 and either loads
    /// scene 9 or shows pop_color4's popup.
    /// </summary>
    public void Car_Move_Forward()
    {
        stop_one_by_one += 1;
        if (stop_one_by_one >= 6)
        {
            stop_one_by_one = 5;
            // Scene 9 loads only when all five green_Img flags equal 1; otherwise Enable_PopUp1 is
            // added once, guarded so repeated presses do not stack components.
            if (GameManager.Instance.green_Img1 == 1 && GameManager.Instance.green_Img2 == 1 && GameManager.Instance.green_Img3 == 1 && GameManager.Instance.green_Img4 == 1 && GameManager.Instance.green_Img5 == 1)
            {
                Application.LoadLevel(9);
            }
            else
            {
                if (!GameObject.Find("pop_color4").GetComponent<Enable_PopUp1>())
                {
                    GameObject.Find("pop_color4").AddComponent<Enable_PopUp1>();
                }
            }
            Debug.Log("StopNumber" + stop_one_by_one);
        }
        else
        {
            // SendMessage resolves Direct_Stop1 to Direct_Stop5 by name, so renaming those methods
            // breaks this call silently at runtime.
            SendMessage("Direct_Stop" + stop_one_by_one);
        }
        // Removes any running bar tweens before snapping both bars back to decoration_process0, so
        // an earlier slide cannot keep moving them.
        if (GameObject.Find("decoration_process").GetComponent<iTween>())
        {
            Destroy(GameObject.Find("decoration_process").GetComponent<iTween>());
            Destroy(GameObject.Find("main_bar_process").GetComponent<iTween>());

        }
        GameObject.Find("decoration_process").transform.position = GameObject.Find("decoration_process0").transform.position;
        GameObject.Find("main_bar_process").transform.position = GameObject.Find("decoration_process0").transform.position;
        // These calls use stop_Number as set by the Direct_StopN call above, or the previous value
        // when no stop was sent.
        GameObject.Find("decoration_process").GetComponent<SetActiveAndDeAective>().Active_Deactive(stop_Number);
        GameObject.Find("main_bar_process").GetComponent<SetActiveAndDeAective>().Active_Deactive(stop_Number);
    }

    /// <summary>
    /// Shrinks both buttons over 0.1 s; only next_Stop's completion calls Sprite_Change, which
    /// swaps the sprites and grows both back.
    /// </summary>
    void Stops_Buttons_Sprite_Change()
    {
        iTween.ScaleTo(GameObject.Find("next_Stop"), iTween.Hash("scale", Vector3.zero, "time", 0.1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "Sprite_Change", "oncompletetarget", this.gameObject));
        iTween.ScaleTo(GameObject.Find("back_Stop"), iTween.Hash("scale", Vector3.zero, "time", 0.1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
    }

    void Sprite_Change()
    {
        // The next button shows sprite stop_Number + 2 and the back button sprite stop_Number; at
        // stop_Number 2 these are "Next_Back_Button/4" and "Next_Back_Button/2", and
        // sprite_Change_Value is left at 2.
        GameManager.Instance.sprite_Change_Value = stop_Number + 2;
        GameObject.Find("next_Stop").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Next_Back_Button/" + GameManager.Instance.sprite_Change_Value);
        GameManager.Instance.sprite_Change_Value = stop_Number;
        GameObject.Find("back_Stop").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Next_Back_Button/" + GameManager.Instance.sprite_Change_Value);
        iTween.ScaleTo(GameObject.Find("next_Stop"), iTween.Hash("scale", Vector3.one, "time", 0.1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
        iTween.ScaleTo(GameObject.Find("back_Stop"), iTween.Hash("scale", Vector3.one, "time", 0.1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// Mirror of Car_Move_Forward: below stop 1 it loads scene 1, otherwise it sends the previous
    /// Direct_StopN.
    /// </summary>
    public void Car_Move_Backward()
    {
        stop_one_by_one -= 1;
        if (stop_one_by_one <= 0)
        {
            stop_one_by_one = 0;
            Application.LoadLevel(1);
        }
        else
        {
            SendMessage("Direct_Stop" + stop_one_by_one);
        }
        if (GameObject.Find("decoration_process").GetComponent<iTween>())
        {
            Destroy(GameObject.Find("decoration_process").GetComponent<iTween>());
            Destroy(GameObject.Find("main_bar_process").GetComponent<iTween>());
        }
        GameObject.Find("decoration_process").transform.position = GameObject.Find("decoration_process0").transform.position;
        GameObject.Find("main_bar_process").transform.position = GameObject.Find("decoration_process0").transform.position;
        GameObject.Find("decoration_process").GetComponent<SetActiveAndDeAective>().Active_Deactive(stop_Number);
        GameObject.Find("main_bar_process").GetComponent<SetActiveAndDeAective>().Active_Deactive(stop_Number);
    }

    /// <summary>
    /// The camera tween takes 0.1 s less than the car tween; with car_Speed 3 the camera takes 2.9
    /// s and the car 3 s, both linear.
    /// </summary>
    void Car_Run_To_Stop(int which_Stop)
    {
        GameObject.Find("decoration_process").transform.position = GameObject.Find("decoration_process0").transform.position;
        GameObject.Find("main_bar_process").transform.position = GameObject.Find("decoration_process0").transform.position;
        GameObject.Find("decoration_process").GetComponent<SetActiveAndDeAective>().Active_Deactive(stop_Number);
        GameObject.Find("main_bar_process").GetComponent<SetActiveAndDeAective>().Active_Deactive(stop_Number);
        iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", GameManager.Instance.tk2dCamera_Position_X, "local", true, "time", (car_Speed - 0.1f), "delay", 0, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "onstart", "Start_Test", "onstarttarget", this.gameObject, "oncomplete", "not", "oncompletetarget", this.gameObject));
        iTween.MoveTo(this.gameObject, iTween.Hash("position", stop[which_Stop].position, "time", (car_Speed), "delay", 0, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "onstart", "Start_Test", "onstarttarget", this.gameObject, "oncomplete", "Complete_Test", "oncompletetarget", this.gameObject));
        // Tires spin 360 degrees every tire_Speed seconds on a loop; only the iTween.Stop calls in
        // Complete_Test end them.
        iTween.RotateBy(front_Tire, iTween.Hash("z", 360, "time", (tire_Speed), "delay", 0, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop, "onstart", "Start_Test", "onstarttarget", this.gameObject, "oncomplete", "not", "oncompletetarget", this.gameObject));
        iTween.RotateBy(back_Tire, iTween.Hash("z", 360, "time", (tire_Speed), "delay", 0, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop, "onstart", "Start_Test", "onstarttarget", this.gameObject, "oncomplete", "not", "oncompletetarget", this.gameObject));
    }
	/// <summary>
	/// Runs when the car tween finishes; it resyncs stop_one_by_one, shows the popup of the stop
	/// just left, may slide the bars, and records the new stop.
	/// </summary>
	void Complete_Test()
	{
        
		stop_one_by_one = stop_Number + 1;
		Debug.Log(last_Stop+"last stop");
		// last_Stop still holds the stop before this move here, because it is overwritten only
		// further down.
		if (!GameObject.Find ("pop_color" + last_Stop).GetComponent<Enable_PopUp> ()) 
		{
			GameObject.Find ("pop_color" + last_Stop).AddComponent<Enable_PopUp> ();
		}
		Debug.Log(last_Stop+"Last stop number");

        // The bars slide only when the deactive_list entry for carNumber - 1 is true; the main bar
        // starts after 1 s and the decoration bar after 2 s, each taking 1 s.
        if (GameObject.Find("decoration_process").GetComponent<SetActiveAndDeAective>().deactive_list[GameManager.Instance.carNumber-1])
        {
            if (GameObject.Find("decoration_process").GetComponent<iTween>())
            {
                Destroy(GameObject.Find("decoration_process").GetComponent<iTween>());
                Destroy(GameObject.Find("main_bar_process").GetComponent<iTween>());
            }
            iTween.MoveTo(GameObject.Find("decoration_process"), iTween.Hash("position", GameObject.Find("decoration_process2").transform.position, "time", 1, "delay", 2, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "onstart", "not", "onstarttarget", this.gameObject, "oncomplete", "not", "oncompletetarget", this.gameObject));
            iTween.MoveTo(GameObject.Find("main_bar_process"), iTween.Hash("position", GameObject.Find("decoration_process1").transform.position, "time", 1, "delay", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "onstart", "not", "onstarttarget", this.gameObject, "oncomplete", "not", "oncompletetarget", this.gameObject));
        }




		last_Stop = stop_Number;
		// A second camera tween to the same X with easeInBack, whose completion calls Scale_Popup
		// to continue the arrival sequence.
		iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x",GameManager.Instance.tk2dCamera_Position_X, "local", true, "time", (car_Speed), "delay", 0, "easetype", iTween.EaseType.easeInBack, "looptype", iTween.LoopType.none, "onstart", "Start_Test", "onstarttarget", this.gameObject, "oncomplete", "Scale_Popup", "oncompletetarget", this.gameObject));
		iTween.Stop(front_Tire);
		iTween.Stop(back_Tire);
	}

	/// <summary>
	/// Shows the popup of the stop just reached, refreshes both bars for it, and after 3 s calls
	/// cloud_pop_up_enable_again and AdsInit.
	/// </summary>
	void Scale_Popup()
	{
		
		Debug.Log(last_Stop+"last stop");

		Debug.Log("pop_color"+stop_Number);
		if(!GameObject.Find("pop_color"+stop_Number).GetComponent<Enable_PopUp1>())
		{
			GameObject.Find("pop_color"+stop_Number).AddComponent<Enable_PopUp1>();
		}

		GameObject.Find ("decoration_process").GetComponent<SetActiveAndDeAective> ().Active_Deactive (stop_Number);
		GameObject.Find ("main_bar_process").GetComponent<SetActiveAndDeAective> ().Active_Deactive (stop_Number);
		Invoke ("cloud_pop_up_enable_again", 3f);

		Invoke ("AdsInit", 3f);
	}



	void AdsInit()
	{
		
	}

	/// <summary>
	/// Sets the shared cloud popup flag and a timer value of 5 in GameManager.
	/// </summary>
	void cloud_pop_up_enable_again()
    {
        GameManager.Instance.cloud_pop_up_bool = true;
        GameManager.Instance.cloud_pop_up_timer = 5;
    }

    /// <summary>
    /// Continue_1 to Continue_4 load scene imageNumber plus 1, 5, 9 or 13, offsets four apart;
    /// imageNumber 2 with Continue_3 loads scene 11.
    /// </summary>
    void Continue_1()
    {
        Application.LoadLevel(GameManager.Instance.imageNumber + 1);
    }

    void Continue_2()
    {
        Application.LoadLevel(GameManager.Instance.imageNumber + 5);
    }

    void Continue_3()
    {
        Application.LoadLevel(GameManager.Instance.imageNumber + 9);
    }

    void Continue_4()
    {
        Application.LoadLevel(GameManager.Instance.imageNumber + 13);
    }
}
