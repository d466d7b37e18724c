/*
 * Runs a sticker shop for the current car and applies the chosen sticker as the sprite of car1's
 * child at index 2. Start loads the car's sprites from Resources into tire_sprites, collects this
 * object's children into image_use, and redoes the purchase change on every item already bought
 * according to PlayerPrefs. Each Tire method is a UI handler that receives an index into
 * tire_sprites. Tire1 to Tire3 are free, while Tire4 to Tire11 first charge GameManager coins once
 * per item and record the purchase under the key sticker followed by the index. Every Tire method
 * then plays effects and calls Stickers_Non_Use(true), which shows the sticker and closes the
 * cloud pop-up.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stickers_Script : MonoBehaviour {

	public GameObject Particles1;
	public GameObject Particles2;
	public GameObject Particles3;
	public GameObject Particles4;
	public GameObject cloud_pop_up;

	/// <summary>
	/// Filled in Start from Resources; its Inspector length sets how many sprites load and how many
	/// children are read into image_use.
	/// </summary>
	public Sprite[] tire_sprites;

	/// <summary>
	/// Overwritten in Start with q followed by the car number, so car 2 loads from folder q2.
	/// </summary>
	public string folder_Name;
	/// <summary>
	/// This object's children in child order, one per sprite; its length must be at least that of
	/// tire_sprites.
	/// </summary>
	public GameObject[] image_use;

	// Use this for initialization
	void Start () {

		folder_Name = "q" + GameManager.Instance.carNumber;
		for (int i = 1; i <= tire_sprites.Length; i++) 
		{
			if(folder_Name != null)
			{
				// Sprite files are numbered from 1, so with car 2, slot 0 receives the sprite at
				// q2/1.
				tire_sprites[i-1] = Resources.Load<Sprite> (folder_Name + "/" + i);
			}
			Debug.Log ((i-1).ToString());
			// Requires this object to have at least tire_sprites.Length children, ordered like the
			// sprites.
			image_use[i-1] = gameObject.transform.GetChild (i-1).gameObject;
		}
		// Starts at 3 because items 0 to 2 are the free ones and no Tire method saves a key for
		// them. For each bought item it collapses the item's first child to scale zero, the same
		// change Tire4 to Tire11 make on the clicked object at purchase, so the bought state
		// survives a reload.
		for (int j = 3; j < image_use.Length; j++) 
		{
			if (PlayerPrefs.GetInt ("sticker" + j) == 1) 
			{
				image_use [j].transform.GetChild (0).transform.localScale = Vector3.zero;
			}
		}
	}
	void AdsShow()
	{
	}
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Free item. It logs the name of the currently selected UI object, so it expects a selection
	/// to exist. It then plays both completion sounds, spawns two particle effects at car1's child
	/// at index 2, and shows tire_sprites[tire_index] there.
	/// </summary>
	public void Tire1 (int tire_index)
	{
		Debug.Log ("yestes.Clone..........");
		Debug.Log (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
		GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource> ().Play ();
		GameManager.Instance.sticker_Number = 1;
		Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		Instantiate (Particles3, GameObject.Find("car1").transform.GetChild(2).transform.position, Quaternion.identity);

		//center tire is visible
		if (GameObject.Find ("car1").transform.GetChild(2).GetComponent<SpriteRenderer> ().enabled == false) 
		{
			GameObject.Find ("car1").transform.GetChild(2).GetComponent<SpriteRenderer> ().enabled = true;
		}
		//center tire sprit is changed
		GameObject.Find("car1").transform.GetChild(2).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
		Stickers_Non_Use (true);
	}
	/// <summary>
	/// Same result as Tire1 without the sounds or log, setting sticker_Number to 2.
	/// </summary>
	public void Tire2 (int tire_index)
	{
		if (GameObject.Find ("car1").transform.GetChild(2).GetComponent<SpriteRenderer> ().enabled == false) 
		{
			GameObject.Find ("car1").transform.GetChild(2).GetComponent<SpriteRenderer> ().enabled = true;
		}
		GameObject.Find("car1").transform.GetChild(2).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
		GameManager.Instance.sticker_Number = 2;
		Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		Instantiate (Particles3, GameObject.Find("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		Stickers_Non_Use (true);
	}
	/// <summary>
	/// Same as Tire1 without the log, spawning the particle effects in the other order and setting
	/// sticker_Number to 3.
	/// </summary>
	public void Tire3 (int tire_index)
	{
		GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource> ().Play ();
		GameManager.Instance.sticker_Number = 3;
		Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		Instantiate (Particles1, GameObject.Find("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		if (GameObject.Find ("car1").transform.GetChild(2).GetComponent<SpriteRenderer> ().enabled == false) 
		{
			GameObject.Find ("car1").transform.GetChild(2).GetComponent<SpriteRenderer> ().enabled = true;
		}

		GameObject.Find("car1").transform.GetChild(2).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
		Stickers_Non_Use (true);
	}
	/// <summary>
	/// Paid item costing 50 coins. The first check returns only when the player has fewer coins
	/// than the price and the item isn't bought; an owned item passes whatever the balance.
	/// Example: with 30 coins and an unsaved key the method returns, while with 70 coins it charges
	/// 50, leaves 20, and stores 1 so later calls cost nothing.
	/// </summary>
	public void Tire4 (int tire_index)
	{
		if (GameManager.Instance.coin_score < 50 && PlayerPrefs.GetInt ("sticker" + tire_index) != 1) 
		{
			return;
		}
		// Only an item whose key reads 0 is charged. The clicked UI object's first child is
		// collapsed, and Start repeats that collapse on the next load for keys saved as 1.
		if (PlayerPrefs.GetInt ("sticker" + tire_index) == 0) 
		{
			UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score = GameManager.Instance.coin_score - 50;
			PlayerPrefs.SetInt ("sticker" + tire_index, 1);

		}
		GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource> ().Play ();
		GameManager.Instance.sticker_Number = 4;
		Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		Instantiate (Particles1, GameObject.Find("car1").transform.GetChild(2).transform.position, Quaternion.identity);

		// Tire4 to Tire11 don't enable the renderer themselves; the Stickers_Non_Use(true) call
		// right after does.
		GameObject.Find("car1").transform.GetChild(2).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
		Stickers_Non_Use (true);
	}
	/// <summary>
	/// Same purchase flow as Tire4 at 100 coins, setting sticker_Number to 5.
	/// </summary>
	public void Tire5 (int tire_index)
	{
		if (GameManager.Instance.coin_score < 100 && PlayerPrefs.GetInt ("sticker" + tire_index) != 1) 
		{
			return;
		}
		if (PlayerPrefs.GetInt ("sticker" + tire_index) == 0) 
		{
			UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score = GameManager.Instance.coin_score - 100;
			PlayerPrefs.SetInt ("sticker" + tire_index, 1);

		}
		GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource> ().Play ();
		GameManager.Instance.sticker_Number = 5;
		Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		Instantiate (Particles1, GameObject.Find("car1").transform.GetChild(2).transform.position, Quaternion.identity);

		GameObject.Find("car1").transform.GetChild(2).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
		Stickers_Non_Use (true);
	}
	/// <summary>
	/// Same purchase flow as Tire4 at 150 coins, setting sticker_Number to 6.
	/// </summary>
	public void Tire6 (int tire_index)
	{
		if (GameManager.Instance.coin_score < 150 && PlayerPrefs.GetInt ("sticker" + tire_index) != 1) 
		{
			return;
		}
		if (PlayerPrefs.GetInt ("sticker" + tire_index) == 0) 
		{
			UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score = GameManager.Instance.coin_score - 150;
			PlayerPrefs.SetInt ("sticker" + tire_index, 1);

		}
		GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource> ().Play ();
		GameManager.Instance.sticker_Number = 6;
		Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		Instantiate (Particles1, GameObject.Find("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		GameObject.Find("car1").transform.GetChild(2).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
		Stickers_Non_Use (true);
	}
	/// <summary>
	/// Same purchase flow as Tire4 at 200 coins, setting sticker_Number to 7.
	/// </summary>
	public void Tire7 (int tire_index)
	{
		if (GameManager.Instance.coin_score < 200 && PlayerPrefs.GetInt ("sticker" + tire_index) != 1) 
		{
			return;
		}
		if (PlayerPrefs.GetInt ("sticker" + tire_index) == 0) 
		{
			UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score = GameManager.Instance.coin_score - 200;
			PlayerPrefs.SetInt ("sticker" + tire_index, 1);

		}
		GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource> ().Play ();
		GameManager.Instance.sticker_Number = 7;
		Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		Instantiate (Particles1, GameObject.Find("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		GameObject.Find("car1").transform.GetChild(2).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
		Stickers_Non_Use (true);
	}
	/// <summary>
	/// Same purchase flow as Tire4 at 250 coins, setting sticker_Number to 8.
	/// </summary>
	public void Tire8 (int tire_index)
	{
		if (GameManager.Instance.coin_score < 250 && PlayerPrefs.GetInt ("sticker" + tire_index) != 1) 
		{
			return;
		}
		if (PlayerPrefs.GetInt ("sticker" + tire_index) == 0) 
		{
			UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score = GameManager.Instance.coin_score - 250;
			PlayerPrefs.SetInt ("sticker" + tire_index, 1);

		}
		GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource> ().Play ();
		GameManager.Instance.sticker_Number = 8;
		Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		Instantiate (Particles1, GameObject.Find("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		GameObject.Find("car1").transform.GetChild(2).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
		Stickers_Non_Use (true);
	}
	/// <summary>
	/// Same purchase flow as Tire4 at 300 coins, setting sticker_Number to 9.
	/// </summary>
	public void Tire9 (int tire_index)
	{if (GameManager.Instance.coin_score < 300 && PlayerPrefs.GetInt ("sticker" + tire_index) != 1) 
		{
			return;
		}
		if (PlayerPrefs.GetInt ("sticker" + tire_index) == 0) 
		{
			UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score = GameManager.Instance.coin_score - 300;
			PlayerPrefs.SetInt ("sticker" + tire_index, 1);

		}
		GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource> ().Play ();
		GameManager.Instance.sticker_Number = 9;
		Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		Instantiate (Particles1, GameObject.Find("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		GameObject.Find("car1").transform.GetChild(2).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
		Stickers_Non_Use (true);
	}
	/// <summary>
	/// Same purchase flow as Tire4 at 400 coins, setting sticker_Number to 10.
	/// </summary>
	public void Tire10 (int tire_index)
	{
		if (GameManager.Instance.coin_score < 400 && PlayerPrefs.GetInt ("sticker" + tire_index) != 1) 
		{
			return;
		}
		if (PlayerPrefs.GetInt ("sticker" + tire_index) == 0) 
		{
			UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score = GameManager.Instance.coin_score - 400;
			PlayerPrefs.SetInt ("sticker" + tire_index, 1);

		}
		GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource> ().Play ();
		GameManager.Instance.sticker_Number = 10;
		Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		Instantiate (Particles1, GameObject.Find("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		GameObject.Find("car1").transform.GetChild(2).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
		Stickers_Non_Use (true);
	}

	/// <summary>
	/// Same purchase flow as Tire4, also at 400 coins, setting sticker_Number to 11.
	/// </summary>
	public void Tire11 (int tire_index)
	{
		if (GameManager.Instance.coin_score < 400 && PlayerPrefs.GetInt ("sticker" + tire_index) != 1) 
		{
			return;
		}
		if (PlayerPrefs.GetInt ("sticker" + tire_index) == 0) 
		{
			UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score = GameManager.Instance.coin_score - 400;
			PlayerPrefs.SetInt ("sticker" + tire_index, 1);

		}
		GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource> ().Play ();
		GameManager.Instance.sticker_Number = 11;
		Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		Instantiate (Particles1, GameObject.Find("car1").transform.GetChild(2).transform.position, Quaternion.identity);
		GameObject.Find("car1").transform.GetChild(2).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
		Stickers_Non_Use (true);
	}

	/// <summary>
	/// Stores the flag in GameManager and shows or hides car1's child at index 2 to match. Every
	/// Tire method passes true.
	/// </summary>
	public void Stickers_Non_Use (bool emojies_bool)
	{
		GameManager.Instance.stickers_use_non = emojies_bool;
		if (GameManager.Instance.stickers_use_non == true) 
		{
			GameObject.Find("car1").transform.GetChild(2).GetComponent<SpriteRenderer> ().enabled = true;
		}else
		{
			GameObject.Find("car1").transform.GetChild(2).GetComponent<SpriteRenderer> ().enabled = false;
		}
		// A Unity object test is false when cloud_pop_up is unassigned or destroyed, so the cloud
		// reset is skipped in that case.
		if (cloud_pop_up) 
		{
			// Collapses the cloud pop-up and resets its GameManager timer to 0.
			cloud_pop_up.transform.localScale = Vector3.zero;
			GameManager.Instance.cloud_pop_up_timer = 0;
		}

	}

	/// <summary>
	/// Loads the scene at build index 5, while button_Back loads index 3. Both go by build order,
	/// so reordering scenes in the build settings changes where they lead.
	/// </summary>
	void button_Next()
	{
		Application.LoadLevel (5);
	}
	void button_Back ()
	{
		Application.LoadLevel (3);
	}
}
