/*
 * Handles the colour-picker buttons of a car scene: each TireN handler stores the picked number in
 * GameManager.Instance.carColorNumber, plays sounds and three particle systems, and one second
 * later CarColor_Number shows the matching sprite from Resources. Tire1 and Tire2 are free and
 * each grants a one-time +0.2 to the green_Img1 progress value. That value is saved to
 * PlayerPrefs, where Green_Img reads it to scale its bar. Tire4 to Tire10 cost coins on first use
 * and keep an unlock flag under "color"+tire_index, so later picks are free. From Tire3 on, the
 * particles are tinted from the SpriteRenderer of a scene object named colorNN before they play.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Five_Scene1 : MonoBehaviour {

	/// <summary>
	/// Particles1 to Particles3 are played by every TireN, so each must carry a ParticleSystem.
	/// </summary>
	public GameObject Particles1, Particles2, Particles3, Particles4;
	/// <summary>
	/// Prefab spawned at car1's position as the coin effect when Tire1 or Tire2 grants progress.
	/// </summary>
	public GameObject Coin_Score;
	/// <summary>
	/// Optional; when assigned, CarColor_Number hides it by scaling it to zero.
	/// </summary>
	public GameObject cloud_pop_up;

	/// <summary>
	/// Receives the picked colour's sprite. Resources.Load looks for
	/// folder_name/&lt;carColorNumber&gt;, so a sprite named after each colour number must sit in
	/// that Resources subfolder.
	/// </summary>
	public GameObject sprite_change;
	public string folder_name;

	public Sprite[] tire_sprites;
	public GameObject[] image_use;

	/// <summary>
	/// Parent whose children, from index 1 on, get a PolygonCollider2D after each pick; child 0 is
	/// left out.
	/// </summary>
	public GameObject check_child_enable_boxcolder;

	void Start () 
	{

			
	}

	void AdsShow()
	{

	}

	void Update () 
	{

	}
	/// <summary>
	/// Free pick for colour 1, which may also grant a one-time progress reward.
	/// </summary>
	public void Tire1 (  int tire_index) {

		Debug.Log ("yestes.Clone..........");
		// Needs a current EventSystem selection; with none selected, reading .name on null throws.
		Debug.Log (EventSystem.current.currentSelectedGameObject.name);
		// Sound objects are found by name on every call, so bloreSound, actionCompleteSound1 and
		// actionCompleteSound2 must exist in the scene.
		GameObject.Find ("bloreSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource> ().Play ();

		GameManager.Instance.carColorNumber = 1;
			// PlayerPrefs.GetInt returns 0 for a missing key, so the first pick passes. Storing 22
			// afterwards makes both tests false, so the coin and the +0.2 are granted once per
			// saved game; a stored 2 also passes.
			if (PlayerPrefs.GetInt ("green_image1_2f") == 2 || PlayerPrefs.GetInt ("green_image1_2f") == 0) {
				GameManager.Instance.green_image1_2f = 22;
				Instantiate (Coin_Score, GameObject.Find ("car1").transform.position, Quaternion.identity); //coin coming from car
				// Adds 0.2 only while the value is below 1; for example, 0.4 becomes 0.6, while 1
				// stays 1. The result is saved to PlayerPrefs, where Green_Img reads it to size
				// the bar.
				if (GameManager.Instance.green_Img1 < 1) {
					GameManager.Instance.green_Img1 = GameManager.Instance.green_Img1 + 0.2f;
				}
				PlayerPrefs.SetFloat ("green_image1", GameManager.Instance.green_Img1);
				PlayerPrefs.SetInt ("green_image1_2f", GameManager.Instance.green_image1_2f);
			}
		// The particles keep their inspector colour here; only Tire3 onward set startColor.
		Particles1.GetComponent<ParticleSystem> ().Play ();
		Particles2.GetComponent<ParticleSystem> ().Play ();
		Particles3.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("bloreSound").GetComponent<AudioSource> ().Play ();
		// CarColor_Number runs one second later and reads carColorNumber at that time. A second
		// pick within that second therefore makes both pending calls load the newer sprite.
		Invoke ("CarColor_Number", 1);
	}


	/// <summary>
	/// Same as Tire1 for colour 2, with its own once-only key green_image1_4f: it passes on 0 or 4
	/// and is then set to 44. Both keys feed the same green_Img1 value, so picking colours 1 and 2
	/// adds 0.4 in total.
	/// </summary>
	public void Tire2 (  int tire_index) {

		GameObject.Find ("bloreSound").GetComponent<AudioSource> ().Play ();

		GameManager.Instance.carColorNumber = 2;
			if (PlayerPrefs.GetInt ("green_image1_4f") == 4 || PlayerPrefs.GetInt ("green_image1_4f") == 0) {
				GameManager.Instance.green_image1_4f = 44;
				Instantiate (Coin_Score, GameObject.Find ("car1").transform.position, Quaternion.identity); //coin coming from car
				if (GameManager.Instance.green_Img1 < 1) {
					GameManager.Instance.green_Img1 = GameManager.Instance.green_Img1 + 0.2f;
				}
				PlayerPrefs.SetFloat ("green_image1", GameManager.Instance.green_Img1);
				PlayerPrefs.SetInt ("green_image1_4f", GameManager.Instance.green_image1_4f);
			}
		Particles1.GetComponent<ParticleSystem> ().Play ();
		Particles2.GetComponent<ParticleSystem> ().Play ();
		Particles3.GetComponent<ParticleSystem> ().Play ();
		Invoke ("CarColor_Number", 1);
	}


	/// <summary>
	/// Free pick for colour 3 with no progress reward. The particles take the colour of the
	/// SpriteRenderer on the object named color33, which must exist in the scene.
	/// </summary>
	public void Tire3 (  int tire_index) {

		GameObject.Find ("bloreSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource> ().Play ();

		GameManager.Instance.carColorNumber = 3;

		Particles1.GetComponent<ParticleSystem> ().startColor = GameObject.Find("color33").GetComponent<SpriteRenderer>().color;
		Particles2.GetComponent<ParticleSystem> ().startColor = GameObject.Find("color33").GetComponent<SpriteRenderer>().color;
		Particles3.GetComponent<ParticleSystem> ().startColor = GameObject.Find("color33").GetComponent<SpriteRenderer>().color;

		Particles1.GetComponent<ParticleSystem> ().Play ();
		Particles2.GetComponent<ParticleSystem> ().Play ();
		Particles3.GetComponent<ParticleSystem> ().Play ();
		Invoke ("CarColor_Number", 1);
	}


	/// <summary>
	/// Paid pick for colour 4 costing 50 coins. PlayerPrefs "color"+tire_index holds 1 once bought,
	/// and the guard lets the call through when that flag is 1 or coin_score is at least 50.
	/// Example: 70 coins with flag 0 pays, leaving 20 and flag 1; a later call with 10 coins passes
	/// on the flag and is not charged.
	/// </summary>
	public void Tire4 (  int tire_index) {

		if (GameManager.Instance.coin_score < 50 && PlayerPrefs.GetInt ("color" + tire_index) != 1) {
			return;
		}

		if (PlayerPrefs.GetInt ("color" + tire_index) == 0) {
			// Scales the first child of the pressed button to zero, so the button must be the
			// current EventSystem selection and must have a child.
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score = GameManager.Instance.coin_score - 50;
			PlayerPrefs.SetInt ("color" + tire_index, 1);
		} 

		GameObject.Find ("bloreSound").GetComponent<AudioSource> ().Play ();

		GameManager.Instance.carColorNumber = 4;

		Particles1.GetComponent<ParticleSystem> ().startColor =  GameObject.Find ("color44").GetComponent<SpriteRenderer> ().color;
		Particles2.GetComponent<ParticleSystem> ().startColor =  GameObject.Find ("color44").GetComponent<SpriteRenderer> ().color;
		Particles3.GetComponent<ParticleSystem> ().startColor =  GameObject.Find ("color44").GetComponent<SpriteRenderer> ().color;

		Particles1.GetComponent<ParticleSystem> ().Play ();
		Particles2.GetComponent<ParticleSystem> ().Play ();
		Particles3.GetComponent<ParticleSystem> ().Play ();
		Invoke ("CarColor_Number", 1);

	}

	/// <summary>
	/// Same purchase flow as Tire4 at 100 coins, tinted from color55.
	/// </summary>
	public void Tire5 (  int tire_index) {

		if(GameManager.Instance.coin_score < 100 && PlayerPrefs.GetInt ("color" + tire_index) != 1)
		{   
			return;
		}

		if (PlayerPrefs.GetInt ("color" + tire_index) == 0) {
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score = GameManager.Instance.coin_score - 100;
			PlayerPrefs.SetInt ("color" + tire_index, 1);
		} 

		GameObject.Find ("bloreSound").GetComponent<AudioSource> ().Play ();

		GameManager.Instance.carColorNumber = 5;

		Particles1.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color55").GetComponent<SpriteRenderer> ().color;
		Particles2.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color55").GetComponent<SpriteRenderer> ().color;
		Particles3.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color55").GetComponent<SpriteRenderer> ().color;

		Particles1.GetComponent<ParticleSystem> ().Play ();
		Particles2.GetComponent<ParticleSystem> ().Play ();
		Particles3.GetComponent<ParticleSystem> ().Play ();
		Invoke ("CarColor_Number", 1);
	}


	/// <summary>
	/// Same purchase flow at 150 coins, tinted from color66.
	/// </summary>
	public void Tire6 (  int tire_index) {

		if(GameManager.Instance.coin_score < 150 && PlayerPrefs.GetInt ("color" + tire_index) != 1)
		{   
			return;
		}

		if (PlayerPrefs.GetInt ("color" + tire_index) == 0) {
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score = GameManager.Instance.coin_score - 150;
			PlayerPrefs.SetInt ("color" + tire_index, 1);
		} 

		GameObject.Find ("bloreSound").GetComponent<AudioSource> ().Play ();

		GameManager.Instance.carColorNumber = 6;

		Particles1.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color66").GetComponent<SpriteRenderer> ().color;
		Particles2.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color66").GetComponent<SpriteRenderer> ().color;
		Particles3.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color66").GetComponent<SpriteRenderer> ().color;

		Particles1.GetComponent<ParticleSystem> ().Play ();
		Particles2.GetComponent<ParticleSystem> ().Play ();
		Particles3.GetComponent<ParticleSystem> ().Play ();
		Invoke ("CarColor_Number", 1);
	}


	/// <summary>
	/// Same purchase flow at 200 coins, tinted from color77.
	/// </summary>
	public void Tire7 (  int tire_index) {

		if(GameManager.Instance.coin_score < 200 && PlayerPrefs.GetInt ("color" + tire_index) != 1)
		{   
			return;
		}

		if (PlayerPrefs.GetInt ("color" + tire_index) == 0) {
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score = GameManager.Instance.coin_score - 200;
			PlayerPrefs.SetInt ("color" + tire_index, 1);
		} 

		GameObject.Find ("bloreSound").GetComponent<AudioSource> ().Play ();

		GameManager.Instance.carColorNumber = 7;

		Particles1.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color77").GetComponent<SpriteRenderer> ().color;
		Particles2.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color77").GetComponent<SpriteRenderer> ().color;
		Particles3.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color77").GetComponent<SpriteRenderer> ().color;

		Particles1.GetComponent<ParticleSystem> ().Play ();
		Particles2.GetComponent<ParticleSystem> ().Play ();
		Particles3.GetComponent<ParticleSystem> ().Play ();
		Invoke ("CarColor_Number", 1);

	}


	/// <summary>
	/// Same purchase flow at 250 coins, tinted from color88.
	/// </summary>
	public void Tire8 (  int tire_index) {

		if(GameManager.Instance.coin_score < 250 && PlayerPrefs.GetInt ("color" + tire_index) != 1)
		{   
			return;
		}

		if (PlayerPrefs.GetInt ("color" + tire_index) == 0) {
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score = GameManager.Instance.coin_score - 250;
			PlayerPrefs.SetInt ("color" + tire_index, 1);
		} 

		GameObject.Find ("bloreSound").GetComponent<AudioSource> ().Play ();

		GameManager.Instance.carColorNumber = 8;

		Particles1.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color88").GetComponent<SpriteRenderer> ().color;
		Particles2.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color88").GetComponent<SpriteRenderer> ().color;
		Particles3.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color88").GetComponent<SpriteRenderer> ().color;

		Particles1.GetComponent<ParticleSystem> ().Play ();
		Particles2.GetComponent<ParticleSystem> ().Play ();
		Particles3.GetComponent<ParticleSystem> ().Play ();
		Invoke ("CarColor_Number", 1);
	}


	/// <summary>
	/// Same purchase flow at 300 coins, tinted from color99.
	/// </summary>
	public void Tire9 (  int tire_index) {

		if(GameManager.Instance.coin_score < 300 && PlayerPrefs.GetInt ("color" + tire_index) != 1)
		{   
			return;
		}

		if (PlayerPrefs.GetInt ("color" + tire_index) == 0) {
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score = GameManager.Instance.coin_score - 300;
			PlayerPrefs.SetInt ("color" + tire_index, 1);
		} 

		GameObject.Find ("bloreSound").GetComponent<AudioSource> ().Play ();

		GameManager.Instance.carColorNumber = 9;

		Particles1.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color99").GetComponent<SpriteRenderer> ().color;
		Particles2.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color99").GetComponent<SpriteRenderer> ().color;
		Particles3.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color99").GetComponent<SpriteRenderer> ().color;

		Particles1.GetComponent<ParticleSystem> ().Play ();
		Particles2.GetComponent<ParticleSystem> ().Play ();
		Particles3.GetComponent<ParticleSystem> ().Play ();
		Invoke ("CarColor_Number", 1);
	}


	/// <summary>
	/// Same purchase flow at 400 coins, tinted from color1010. carColorNumber is set after the
	/// particles start, which is still before the delayed CarColor_Number reads it.
	/// </summary>
	public void Tire10 (  int tire_index) {

		if(GameManager.Instance.coin_score < 400 && PlayerPrefs.GetInt ("color" + tire_index) != 1)
		{   
			return;
		}

		if (PlayerPrefs.GetInt ("color" + tire_index) == 0) {
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score = GameManager.Instance.coin_score - 400;
			PlayerPrefs.SetInt ("color" + tire_index, 1);
		} 

		GameObject.Find ("bloreSound").GetComponent<AudioSource> ().Play ();

		Particles1.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color1010").GetComponent<SpriteRenderer> ().color;
		Particles2.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color1010").GetComponent<SpriteRenderer> ().color;
		Particles3.GetComponent<ParticleSystem> ().startColor = GameObject.Find ("color1010").GetComponent<SpriteRenderer> ().color;

		Particles1.GetComponent<ParticleSystem> ().Play ();
		Particles2.GetComponent<ParticleSystem> ().Play ();
		Particles3.GetComponent<ParticleSystem> ().Play ();
		GameManager.Instance.carColorNumber = 10;
		Invoke ("CarColor_Number", 1);
	}

	/// <summary>
	/// Toggles the SpriteRenderer on car1's child at index 3, so car1 needs at least four children.
	/// While stickers_use_non is true the renderer is off: a call enables it and clears the flag,
	/// and the next call reverses both.
	/// </summary>
	public void Stickers_Non_Use()
	{
		if (GameManager.Instance.stickers_use_non == true) {
			GameObject.Find ("car1").transform.GetChild (3).GetComponent<SpriteRenderer> ().enabled = true;
			GameManager.Instance.stickers_use_non = false;
		} else {
			GameObject.Find ("car1").transform.GetChild (3).GetComponent<SpriteRenderer> ().enabled = false;
			GameManager.Instance.stickers_use_non = true;
		}
	}

	/// <summary>
	/// Loads build index 5; button_Back loads index 3.
	/// </summary>
	void button_Next()
	{
		Application.LoadLevel (5);
	}

	void button_Back()
	{
		Application.LoadLevel (3);
	}

	/// <summary>
	/// Runs one second after a colour pick. It loads the sprite at
	/// Resources/&lt;folder_name&gt;/&lt;carColorNumber&gt;, the colour just picked; if nothing is found
	/// the sprite becomes null.
	/// </summary>
	void CarColor_Number(){

		// Asks iTween to take sprite_change's alpha to 1 with no duration and no delay.
		iTween.ColorTo (sprite_change, iTween.Hash ("a", 1f, "time", 0f, "delay", 0f, "oncomplete", "not", "oncompletetarget", this.gameObject));
		sprite_change.GetComponent<SpriteRenderer> ().enabled = true;
		sprite_change.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>(folder_name + "/" + GameManager.Instance.carColorNumber);

		// The loop starts at 1, so child 0 never gets a collider.
		for(int i=1;i<check_child_enable_boxcolder.transform.childCount;i++)
		{
			check_child_enable_boxcolder.transform.GetChild (i).gameObject.AddComponent<PolygonCollider2D> ();
		}

		// Uses Unity's null test on the field. When the pop-up is assigned, it is hidden by zero
		// scale and GameManager's cloud_pop_up_timer restarts at 0.
		if (cloud_pop_up) {
			cloud_pop_up.transform.localScale = Vector3.zero;
			GameManager.Instance.cloud_pop_up_timer = 0.0f;
		}
	}

}
