/*
 * Runs a timed prize wheel that the player can spin once per cooldown and that pays out coins.
 * Start loads a persisted tick counter from PlayerPrefs into
 * GameManager.Instance.spinner_counter_timer. A value of 0 means the wheel is ready
 * (spinner_rotation_on_off true, sprite spinner/1); any other value means it is locked (sprite
 * spinner/2). spinner_time then ticks once a second while the wheel is locked and unlocks it at
 * 1000. Spinnner picks an outcome, animates the wheel to it, and hands off to Spinner1, which
 * schedules the Process_Complete coin spawns. Spiner_Pop_Up and Cross_Button open and close the
 * larger wheel pop-up.
 */
using UnityEngine;
using UnityEngine.UI;

public class Spiner : MonoBehaviour {

	/// <summary>
	/// Wheel outcome from 1 to 12, chosen by Spinnner; Spinner1 reuses it to decide how long coins
	/// keep spawning.
	/// </summary>
	public int random_value;
	public bool spiner_pop_on_off;
	public GameObject Coin_Score;
	public GameObject big_spinner_pop_on_off;
	public GameObject smalll_spinner_object;
	public GameObject big_spinner_object;
	public GameObject free_video_spiner;

	/// <summary>
	/// Target z angles in degrees for outcomes 1 to 12: value1 is used when random_value is 1,
	/// value2 when it is 2, and so on.
	/// </summary>
	public float value1;
	public float value2;
	public float value3;
	public float value4;
	public float value5;
	public float value6;
	public float value7;
	public float value8;
	public float value9;
	public float value10;
	public float value11;
	public float value12;

	/// <summary>
	/// Copy of the counter taken once in Start; spinner_time changes the GameManager value, not
	/// this one.
	/// </summary>
	public int sppiner_timerrr;


	// Use this for initialization
	void Start () 
	{
		// A key that was never saved reads as 0, so a first run starts with the wheel ready.
		// spinner_time writes the same key every tick, so a locked wheel resumes its countdown
		// after a restart.
		GameManager.Instance.spinner_counter_timer = (PlayerPrefs.GetInt ("GameManager.Instance.spinner_counter_timer"));
		sppiner_timerrr = GameManager.Instance.spinner_counter_timer;
		if (GameManager.Instance.spinner_counter_timer == 0) {
			GameManager.Instance.spinner_rotation_on_off = true;
			free_video_spiner.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("spinner/1");
		} else {
			GameManager.Instance.spinner_rotation_on_off = false;
			free_video_spiner.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("spinner/2");
		}
		// First tick comes one second after Start, then one every second.
		InvokeRepeating("spinner_time", 1.0f, 1.0f);

	}

	void Update () 
	{
		
	}


	void Spinnner()
	{
		// Random.Range with int arguments excludes the upper bound, so the result is 1 to 12, one
		// for each value field.
		random_value = Random.Range (1, 13);
		if (random_value == 1 && GameManager.Instance.spinner_rotation_on_off == true) {
			// Each branch rotates to its angle over 4 seconds, then iTween calls Spinner1 on this
			// object by name, so renaming Spinner1 stops the payout.
			iTween.RotateTo (gameObject, iTween.Hash ("z", value1, "time", 4f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "Spinner1", "oncompletetarget", gameObject));
		} else if (random_value == 2 && GameManager.Instance.spinner_rotation_on_off == true) {
			iTween.RotateTo (gameObject, iTween.Hash ("z", value2, "time", 4f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "Spinner1", "oncompletetarget", gameObject));
		} else if (random_value == 3 && GameManager.Instance.spinner_rotation_on_off == true) {
			iTween.RotateTo (gameObject, iTween.Hash ("z", value3, "time", 4f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "Spinner1", "oncompletetarget", gameObject));
		} else if (random_value == 4 && GameManager.Instance.spinner_rotation_on_off == true) {
			iTween.RotateTo (gameObject, iTween.Hash ("z", value4, "time", 4f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "Spinner1", "oncompletetarget", gameObject));
		} else if (random_value == 5 && GameManager.Instance.spinner_rotation_on_off == true) {
			iTween.RotateTo (gameObject, iTween.Hash ("z", value5, "time", 4f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "Spinner1", "oncompletetarget", gameObject));
		} else if (random_value == 6 && GameManager.Instance.spinner_rotation_on_off == true) {
			iTween.RotateTo (gameObject, iTween.Hash ("z", value6, "time", 4f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "Spinner1", "oncompletetarget", gameObject));
		} else if (random_value == 7 && GameManager.Instance.spinner_rotation_on_off == true) {
			iTween.RotateTo (gameObject, iTween.Hash ("z", value7, "time", 4f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "Spinner1", "oncompletetarget", gameObject));
		} else if (random_value == 8 && GameManager.Instance.spinner_rotation_on_off == true) {
			iTween.RotateTo (gameObject, iTween.Hash ("z", value8, "time", 4f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "Spinner1", "oncompletetarget", gameObject));
		} else if (random_value == 9 && GameManager.Instance.spinner_rotation_on_off == true) {
			iTween.RotateTo (gameObject, iTween.Hash ("z", value9, "time", 4f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "Spinner1", "oncompletetarget", gameObject));
		} else if (random_value == 10 && GameManager.Instance.spinner_rotation_on_off == true) {
		iTween.RotateTo (gameObject, iTween.Hash ("z", value10, "time", 4f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "Spinner1", "oncompletetarget", gameObject));
		} else if (random_value == 11 && GameManager.Instance.spinner_rotation_on_off == true) {
			iTween.RotateTo (gameObject, iTween.Hash ("z", value11, "time", 4f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "Spinner1", "oncompletetarget", gameObject));
		} else if (random_value == 12 && GameManager.Instance.spinner_rotation_on_off == true) {
			iTween.RotateTo (gameObject, iTween.Hash ("z", value12, "time", 4f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "Spinner1", "oncompletetarget", gameObject));
		}
		else 
		{
			Debug.Log ("random value is out of bound");
		}
		// These lines run whichever branch was taken, so every call leaves the wheel locked with
		// the locked sprite until spinner_time reaches 1000, and shows an ad.
		free_video_spiner.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("spinner/2");
		GameManager.Instance.spinner_rotation_on_off = false;
		DorbeVan.ShowUnityAd ();
	}

	void Spinner1()
	{	
		// Schedules one Process_Complete every 0.1 s until random_value seconds have passed. An
		// outcome of 3 therefore spawns about 30 coins over 3 seconds.
		for (float h = 0; h < random_value; h += 0.1f) 
		{
			Invoke ("Process_Complete", h);
		}
	}

	void Process_Complete()
	{
		Instantiate (Coin_Score, this.gameObject.transform.position, Quaternion.identity);
	}


	/// <summary>
	/// Alternates on each call. When the flag is set it adds the first pop-up component and clears
	/// the flag. Otherwise it adds the other component, disables the small spinner's collider so it
	/// can't be clicked again, and sets the flag.
	/// </summary>
	void Spiner_Pop_Up ()
	{
		if (spiner_pop_on_off == true) {
			big_spinner_pop_on_off.AddComponent<Enable_PopUp_Without_Rotation> ();
			spiner_pop_on_off = false;
		} else {
			big_spinner_pop_on_off.AddComponent<Enable_PopUp1_Without_rotation> ();
			smalll_spinner_object.GetComponent<BoxCollider> ().enabled = false;
			spiner_pop_on_off = true;
		}
	}

	/// <summary>
	/// Closes the pop-up. It re-enables the small spinner's collider, adds Scale_0, and clears the
	/// flag so the next Spiner_Pop_Up takes its collider-disabling branch. It also stops any iTween
	/// still running on the big spinner.
	/// </summary>
	void Cross_Button ()
	{
		smalll_spinner_object.GetComponent<BoxCollider> ().enabled = true;
		big_spinner_pop_on_off.AddComponent<Scale_0> ();
		spiner_pop_on_off = false;
		iTween.Stop (big_spinner_object);
	}

	void spinner_time()
	{
		// Counts only while the wheel is locked, so a ready wheel keeps 0 and starts ready again.
		if (GameManager.Instance.spinner_rotation_on_off == false)
			GameManager.Instance.spinner_counter_timer ++;
		// 1000 ticks is about 16.7 minutes.
		if (GameManager.Instance.spinner_counter_timer == 1000) {
			// Restarting at 0 matters because 0 is the ready value that Start checks on the next
			// launch.
			GameManager.Instance.spinner_counter_timer = 0;
			GameManager.Instance.spinner_rotation_on_off = true;
			free_video_spiner.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("spinner/1");
		}
		// Saved on every tick, ready or locked, so the stored value always matches the in-memory
		// counter.
		PlayerPrefs.SetInt ("GameManager.Instance.spinner_counter_timer", GameManager.Instance.spinner_counter_timer);
	}
}
