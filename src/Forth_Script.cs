/*
 * Runs a tire-selection screen. Start fills the sprite and button lists and hides the overlay on
 * tires bought in earlier sessions. Each TireN handler, called with the index of its tire, puts
 * that sprite on both wheels of the object named "car1", records the choice in
 * GameManager.Instance.tireNumber, spawns particles and closes the cloud pop-up. The first three
 * tires are free; Tire4 to Tire10 charge coins once and store ownership under the PlayerPrefs key
 * "tire_pref" plus the index. Start and the paid handlers must agree on one index per tire, since
 * it picks the key, the sprite and the button child.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Forth_Script : MonoBehaviour {
	public GameObject Particles1,Particles2,Particles3,Particles4;
	/// <summary>
	/// Optional; cloud_pop_up1 checks it before touching it, so leaving it unassigned only skips
	/// the close step.
	/// </summary>
	public  GameObject cloud_pop_up;
	/// <summary>
	/// One sprite per tire, in order; when folder_Name is set Start replaces entry i-1 with the
	/// resource tire&lt;i&gt;, so tire_sprites[3] holds tire4.
	/// </summary>
	public Sprite[] tire_sprites;

	//ENTER YOUR FOLDER NAME HERE if you are using sprite instead of texture.
	public string folder_Name;
	/// <summary>
	/// Start overwrites the first tire_sprites.Length entries with this object's children in order,
	/// so the array must be at least that long and the object must have that many children, or the
	/// loop throws.
	/// </summary>
	public GameObject[] image_use;
    #region

    void Start(){

	// i runs from 1 so resource names are 1-based (tire1, tire2, ...) while the array slots stay
	// 0-based.
	for (int i = 1; i <= tire_sprites.Length; i++) {
			// A null or empty folder_Name (a blank inspector field) keeps the sprites assigned in
			// the inspector.
			if (!string.IsNullOrEmpty (folder_Name)) {
				tire_sprites [i - 1] =
					Resources.Load<Sprite> (folder_Name + "/tire" + i);
			}


				Debug.Log (i - 1);
				// Child i-1 becomes the button for tire i-1, the same index the TireN handlers
				// receive for that tire.
				image_use [i - 1] = gameObject.transform.GetChild (i - 1).gameObject;
				
			}

         // Starts at 3 because slots 0 to 2 are the free tires, which never get a purchase key;
         // each later slot whose key is 1 has its first child hidden, the same child the paid
         // handlers hide when the purchase happens.
         for (int i = 3; i < image_use.Length; i++)
            {
				if (PlayerPrefs.GetInt ("tire_pref" + (i)) == 1)
                {
					// Zero scale hides the child while leaving it active.
					image_use[i].transform.GetChild(0).transform.localScale = new Vector3(0f,0f,0f);
                }
			}

		}

	void AdsShow() {
	}

	void Update () {
		
	}

	/// <summary>
	/// Free tire with no coin check: plays both completion sounds, sets tireNumber to 1, spawns the
	/// particles, then applies tire_sprites[tire_index].
	/// </summary>
	public void Tire1(int tire_index){
		GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource> ().Play ();
		GameManager.Instance.tireNumber = 1;
		// Particles1 and one Particles2 go to wheel child 0, the other Particles2 to wheel child
		// 1.
		Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity);
		Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (1).transform.position, Quaternion.identity);
		Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity); 


		// Children 0 and 1 of "car1" are the two wheels, and both get the same sprite.
		GameObject.Find ("car1").transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites[tire_index];
		GameObject.Find ("car1").transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites[tire_index];

		cloud_pop_up1 ();

	}

	/// <summary>
	/// Same steps as Tire1 with tireNumber 2, except that the sprites are set before the particles
	/// spawn and no sound is played.
	/// </summary>
	public void Tire2(int tire_index){

		GameObject.Find ("car1").transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites[tire_index];
		GameObject.Find ("car1").transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites[tire_index];
		GameManager.Instance.tireNumber = 2;
		Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity);
		Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (1).transform.position, Quaternion.identity);
		Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity); 
		cloud_pop_up1 ();
	}

	/// <summary>
	/// Same steps as Tire1 with tireNumber 3.
	/// </summary>
	public void Tire3(int tire_index){
		GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource> ().Play ();
		GameManager.Instance.tireNumber = 3;
		Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity);
		Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (1).transform.position, Quaternion.identity);
		Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity); 

		GameObject.Find ("car1").transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites[tire_index];
		GameObject.Find ("car1").transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites[tire_index];
		cloud_pop_up1 ();
	}

	/// <summary>
	/// Paid tire at 50 coins. With tire_index 3, 120 coins and "tire_pref3" at 0, the call leaves
	/// 70 coins, sets the key to 1 and applies the tire; a later call finds the key at 1 and
	/// applies it without charge; with 30 coins and the key unset, it only closes the pop-up.
	/// </summary>
	public void Tire4(int tire_index){
		
		// The empty branch is the refusal (too few coins and not owned); an owned tire passes even
		// with 0 coins.
		if (GameManager.Instance.coin_score < 50 && PlayerPrefs.GetInt ("tire_pref" + tire_index) != 1) {
		} else {
			// Only a stored 0, which is also what a missing key reads as, charges; any other
			// stored value skips straight to applying the tire.
			if (PlayerPrefs.GetInt ("tire_pref" + tire_index) == 0) {
				// Hides the first child of the currently selected UI object, which assumes the
				// button that raised this call is still selected; Start hides the same child on
				// later launches.
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = new Vector3 (0, 0, 0);
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 50;
				PlayerPrefs.SetInt ("tire_pref" + tire_index, 1);
			}
				GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
				GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();

				GameManager.Instance.tireNumber = 4;
				Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity);
				Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (1).transform.position, Quaternion.identity);
				Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity);

				GameObject.Find ("car1").transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite =
					tire_sprites [tire_index];
				GameObject.Find ("car1").transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite =
					tire_sprites [tire_index];
			}
				// Sits outside the else, so the pop-up closes even when the purchase is refused.
				cloud_pop_up1 ();
	}

	/// <summary>
	/// Same flow as Tire4, at 100 coins and tireNumber 5.
	/// </summary>
	public void Tire5(int tire_index){

		if (GameManager.Instance.coin_score < 100 && PlayerPrefs.GetInt ("tire_pref" + tire_index) != 1) {
		} else {
			if (PlayerPrefs.GetInt ("tire_pref" + tire_index) == 0) {
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = new Vector3 (0, 0, 0);
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 100;
				PlayerPrefs.SetInt ("tire_pref" + tire_index, 1);
			}
				GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
				GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
				GameManager.Instance.tireNumber = 5;
				Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity);
				Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (1).transform.position, Quaternion.identity);
				Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity);
				GameObject.Find ("car1").transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite =
					tire_sprites [tire_index];
				GameObject.Find ("car1").transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite =
					tire_sprites [tire_index];
			}
				cloud_pop_up1();


	}

	/// <summary>
	/// Same flow as Tire4, at 150 coins and tireNumber 6.
	/// </summary>
	public void Tire6(int tire_index){

		if (GameManager.Instance.coin_score <  150 && PlayerPrefs.GetInt ("tire_pref" + tire_index) != 1) {
		} else {
			if (PlayerPrefs.GetInt ("tire_pref" + tire_index) == 0) {
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = new Vector3 (0, 0, 0);
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 150;
				PlayerPrefs.SetInt ("tire_pref" + tire_index, 1);
			}
				GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
				GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
				GameManager.Instance.tireNumber = 6;
				Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity);
				Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (1).transform.position, Quaternion.identity);
				Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity);

				GameObject.Find ("car1").transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite =
					tire_sprites [tire_index];
				GameObject.Find ("car1").transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite =
					tire_sprites [tire_index];
			}
				cloud_pop_up1();

	}

	/// <summary>
	/// Same flow as Tire4, at 200 coins and tireNumber 7.
	/// </summary>
	public void Tire7(int tire_index){
		if (GameManager.Instance.coin_score < 200 && PlayerPrefs.GetInt ("tire_pref" + tire_index) != 1) {
		} else {
			if (PlayerPrefs.GetInt ("tire_pref" + tire_index) == 0) {
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = new Vector3 (0, 0, 0);
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 200;
				PlayerPrefs.SetInt ("tire_pref" + tire_index, 1);
			}
				GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
				GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
				GameManager.Instance.tireNumber = 7;
				Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity);
				Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (1).transform.position, Quaternion.identity);
				Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity);

				GameObject.Find ("car1").transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite =
					tire_sprites [tire_index];
				GameObject.Find ("car1").transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite =
					tire_sprites [tire_index];
			}
				cloud_pop_up1();

	}

	/// <summary>
	/// Same flow as Tire4, at 250 coins and tireNumber 8.
	/// </summary>
	public void Tire8(int tire_index){
		if (GameManager.Instance.coin_score < 250 && PlayerPrefs.GetInt ("tire_pref" + tire_index) != 1) {
		} else {
			if (PlayerPrefs.GetInt ("tire_pref" + tire_index) == 0) {
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = new Vector3 (0, 0, 0);
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 250;
				PlayerPrefs.SetInt ("tire_pref" + tire_index, 1);
			}
				GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
				GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
				GameManager.Instance.tireNumber = 8;
				Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity);
				Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (1).transform.position, Quaternion.identity);
				Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity);

				GameObject.Find ("car1").transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite =
					tire_sprites [tire_index];
				GameObject.Find ("car1").transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite =
					tire_sprites [tire_index];
			}
				cloud_pop_up1();

	}

	/// <summary>
	/// Same flow as Tire4, at 300 coins and tireNumber 9.
	/// </summary>
	public void Tire9(int tire_index){
		if (GameManager.Instance.coin_score <  300 && PlayerPrefs.GetInt ("tire_pref" + tire_index) != 1) {
		} else {
			if (PlayerPrefs.GetInt ("tire_pref" + tire_index) == 0) {
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = new Vector3 (0, 0, 0);
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 300;
				PlayerPrefs.SetInt ("tire_pref" + tire_index, 1);
			}
				GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
				GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
				GameManager.Instance.tireNumber = 9;
				Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity);
				Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (1).transform.position, Quaternion.identity);
				Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity);

				GameObject.Find ("car1").transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite =
					tire_sprites [tire_index];
				GameObject.Find ("car1").transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite =
					tire_sprites [tire_index];
			}
				cloud_pop_up1();

	}

	/// <summary>
	/// Same flow as Tire4 with tireNumber 10; prices rise by 50 from Tire4 to Tire9 and by 100
	/// here, to 400.
	/// </summary>
	public void Tire10(int tire_index){

		if (GameManager.Instance.coin_score <400 && PlayerPrefs.GetInt ("tire_pref" + tire_index) != 1) {
		} else {
			if (PlayerPrefs.GetInt ("tire_pref" + tire_index) == 0) {
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = new Vector3 (0, 0, 0);
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 400;
				PlayerPrefs.SetInt ("tire_pref" + tire_index, 1);
			}
				GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
				GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
				GameManager.Instance.tireNumber = 10;
				Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity);
				Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (1).transform.position, Quaternion.identity);
				Instantiate (Particles2, GameObject.Find ("car1").transform.GetChild (0).transform.position, Quaternion.identity);

				GameObject.Find ("car1").transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite =
					tire_sprites [tire_index];
				GameObject.Find ("car1").transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite =
					tire_sprites [tire_index];
			}
				cloud_pop_up1();

	}







	/// <summary>
	/// Hides the pop-up by zeroing its scale rather than deactivating it, and resets
	/// GameManager.Instance.cloud_pop_up_timer to 0.
	/// </summary>
	void cloud_pop_up1(){
		if (cloud_pop_up) {
			cloud_pop_up.transform.localScale = new Vector3 (0, 0, 0);
			GameManager.Instance.cloud_pop_up_timer=0;
		}
	}
	/// <summary>
	/// Loads the scene at build index 5; button_Back below loads index 3.
	/// </summary>
	void button_Next(){
		Application.LoadLevel (5);
	}
	void button_Back(){
		Application.LoadLevel (3);
	}
}
    #endregion
