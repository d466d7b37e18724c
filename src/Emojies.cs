/*
 * Runs a sticker picker for the scene object named car1. Start loads one sprite set per car number
 * from Resources into tire_sprites and maps this object's children into image_use, then hides the
 * first child of each paid entry already marked as bought in PlayerPrefs. Each TireN handler takes
 * a sprite index and does the same work: it spawns the Particles1 and Particles3 effects at car1's
 * fourth child, puts the chosen sprite on that child and stores N in
 * GameManager.Instance.emoji_Number. It then calls Stickers_Non_Use(true), which shows the sticker
 * and hides the cloud pop-up. Tire4 to Tire15 also charge a coin price once, guarded by the
 * PlayerPrefs key "emoji" plus the index. Shared state is GameManager.Instance, those PlayerPrefs
 * keys and the car1 object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class Emojies : MonoBehaviour
{
	/// <summary>
	/// Only Particles1 and Particles3 are spawned in this class; each handler creates one of each
	/// at the sticker position.
	/// </summary>
	public GameObject Particles1;
	public GameObject Particles2;
	public GameObject Particles3;
	public GameObject Particles4;

	
	public GameObject cloud_pop_up;
	/// <summary>
	/// The length set in the inspector fixes how many sprites Start loads. Entry k holds Resources
	/// file k+1, and it is the sprite shown when a handler gets tire_index k.
	/// </summary>
	public Sprite[] tire_sprites;
	public string folder_Name;
	/// <summary>
	/// Entry k is this object's child k. Start fills the first tire_sprites.Length entries, so this
	/// array and the child count must be at least that long or Start throws.
	/// </summary>
	public GameObject[] image_use;

	void Start ()
	{
		// With carNumber 2 the folder is "cap2", so the loop below loads "cap2/1", "cap2/2" and so
		// on into slots 0, 1 and onward.
		folder_Name = "cap" + GameManager.Instance.carNumber;
		

		for(int i = 1; i <= tire_sprites.Length; i++)
		{
			if(folder_Name != null)
			{
				// Resources.Load returns null when no sprite of that type sits at the path, so the
				// slot stays empty and the matching handler then shows no sticker.
				tire_sprites[i - 1] = Resources.Load<Sprite>(folder_Name + "/" + i);
			}

			Debug.Log(i - 1);
			image_use[i - 1] = this.gameObject.transform.GetChild(i-1).gameObject;

		}

		// Entries from index 3 up are the paid ones. The key read here is "emoji"+i, while the
		// handlers write "emoji"+tire_index, so a paid button's tire_index must equal its position
		// in image_use for the bought state to show after a reload.
		for(int i = 3; i < image_use.Length; i++)
		{

			if(PlayerPrefs.GetInt("emoji"+ i) == 1)
			{
				
				// This hides the same first child that a handler hides on the clicked button at
				// purchase time, so owned entries look alike before and after a reload.
				image_use[i].transform.GetChild(0).transform.localScale = Vector3.zero;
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
	/// Tire1 to Tire3 cost nothing and use no PlayerPrefs flag. tire_index selects the sprite and
	/// must be below tire_sprites.Length.
	/// </summary>
	public void Tire1(int tire_index)
	{
		Debug.Log("yestes.Clone..........");
		// currentSelectedGameObject is null when no UI element is selected, and this line then
		// throws before any sound or sprite change, so the handler must run from a UI click.
		Debug.Log(EventSystem.current.currentSelectedGameObject.name);

		GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
		GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
		
		// emoji_Number records which handler ran, 1 to 15, whatever tire_index was passed.
		GameManager.Instance.emoji_Number = 1;

		// Both effects spawn at car1's child index 3, the same object whose sprite is replaced
		// below.
		Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);

		Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);


		if (GameObject.Find ("car1").transform.GetChild (3).GetComponent<SpriteRenderer> ().enabled == false) {
			GameObject.Find ("car1").transform.GetChild (3).GetComponent<SpriteRenderer> ().enabled = true;
		}

		// The sprite is set before Stickers_Non_Use(true), which enables the renderer again in any
		// case.
		GameObject.Find ("car1").transform.GetChild (3).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];

	
		Stickers_Non_Use (true);
	}

	/// <summary>
	/// Same result as Tire1, but it plays no sounds and logs nothing, and it sets the sprite before
	/// the particles spawn.
	/// </summary>
	public void Tire2(int tire_index)
	{

		if (GameObject.Find ("car1").transform.GetChild (3).GetComponent<SpriteRenderer> ().enabled == false) {
			GameObject.Find ("car1").transform.GetChild (3).GetComponent<SpriteRenderer> ().enabled = true;
		}
		
		GameObject.Find ("car1").transform.GetChild (3).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];


		
		GameManager.Instance.emoji_Number = 2;


		Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
		Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);

		

		Stickers_Non_Use (true);

		
	}

	/// <summary>
	/// Same steps as Tire1 without the log lines, with the two particle effects created in the
	/// opposite order.
	/// </summary>
	public void Tire3(int tire_index)
	{
		

		GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
		GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
		
		GameManager.Instance.emoji_Number = 3;

		Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);

		Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);

		if (GameObject.Find ("car1").transform.GetChild (3).GetComponent<SpriteRenderer> ().enabled == false) {
			GameObject.Find ("car1").transform.GetChild (3).GetComponent<SpriteRenderer> ().enabled = true;
		}


		GameObject.Find ("car1").transform.GetChild (3).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
		

		Stickers_Non_Use (true);
		
	}

	/// <summary>
	/// The price is 50 coins, and the empty branch means refusal: nothing happens when coins are
	/// short and the flag is not 1. Example: coin_score 120 and flag 0, so the clicked button's
	/// first child is hidden, coins drop to 70 and the flag becomes 1. Any later call sees flag 1,
	/// passes whatever the coin count and is charged nothing.
	/// </summary>
	public void Tire4(int tire_index)
	{

		if (GameManager.Instance.coin_score < 50 && PlayerPrefs.GetInt ("emoji" + (tire_index)) != 1) {
		} 
		else {

			if(PlayerPrefs.GetInt ("emoji" + (tire_index)) == 0)
			{
				// Hides the first child of the button that was clicked, matching what Start does
				// for owned entries on the next load.
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 50;
				// Only this flag goes to PlayerPrefs; the reduced coin_score stays in
				// GameManager.Instance.
				PlayerPrefs.SetInt("emoji" + (tire_index), 1);
				
			}

			GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
			GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
			
			GameManager.Instance.emoji_Number = 4;
			
			Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			
			// Unlike Tire1 to Tire3, this method does not enable the renderer itself;
			// Stickers_Non_Use(true) below does it.
			GameObject.Find ("car1").transform.GetChild (3).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
			
			
			
			Stickers_Non_Use (true);

		}

		
	}
	/// <summary>
	/// Same flow as Tire4 at 100 coins. Tire6 to Tire15 repeat it at 150, 200, 250, 300, 400, 500,
	/// 600, 700, 800 and 900.
	/// </summary>
	public void Tire5(int tire_index)
	{

		
		// The check uses strict less-than, so coin_score exactly 100 still buys and leaves 0.
		if (GameManager.Instance.coin_score < 100 && PlayerPrefs.GetInt ("emoji" + (tire_index)) != 1) {
		} 
		else {

			if(PlayerPrefs.GetInt ("emoji" + (tire_index)) == 0)
			{
				
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 100;
				PlayerPrefs.SetInt("emoji" + (tire_index), 1);
				
				
			}

			GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
			GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
			
			GameManager.Instance.emoji_Number = 5;
			
			Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			
			GameObject.Find ("car1").transform.GetChild (3).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
			
			
			
			Stickers_Non_Use (true);

		}
		
		
	}

	/// <summary>
	/// Price 150, emoji_Number 6.
	/// </summary>
	public void Tire6(int tire_index)
	{

		
		if (GameManager.Instance.coin_score < 150 && PlayerPrefs.GetInt ("emoji" + (tire_index)) != 1) {
		} 
		else {

			
			if(PlayerPrefs.GetInt ("emoji" + (tire_index)) == 0)
			{
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 150;
				PlayerPrefs.SetInt("emoji" + (tire_index), 1);
				
			}

			GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
			GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
			
			GameManager.Instance.emoji_Number = 6;
			
			Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			
			GameObject.Find ("car1").transform.GetChild (3).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
			
			
			
			Stickers_Non_Use (true);

		}
		
		
	}

	/// <summary>
	/// Price 200, emoji_Number 7.
	/// </summary>
	public void Tire7(int tire_index)
	{

		
		if (GameManager.Instance.coin_score < 200 && PlayerPrefs.GetInt ("emoji" + (tire_index)) != 1) {
		} 
		else {

			
			if(PlayerPrefs.GetInt ("emoji" + (tire_index)) == 0)
			{
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 200;
				PlayerPrefs.SetInt("emoji" + (tire_index), 1);
				
			}

			GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
			GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
			
			GameManager.Instance.emoji_Number = 7;
			
			Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			
			GameObject.Find ("car1").transform.GetChild (3).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
			
			
			
			Stickers_Non_Use (true);

		}
		
		
	}

	/// <summary>
	/// Price 250, emoji_Number 8.
	/// </summary>
	public void Tire8(int tire_index)
	{

		
		if (GameManager.Instance.coin_score < 250 && PlayerPrefs.GetInt ("emoji" + (tire_index)) != 1) {
		} 
		else {

			
			if(PlayerPrefs.GetInt ("emoji" + (tire_index)) == 0)
			{
				
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 250;
				PlayerPrefs.SetInt("emoji" + (tire_index), 1);
				
			}

			GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
			GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
			
			GameManager.Instance.emoji_Number = 8;
			
			Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			
			GameObject.Find ("car1").transform.GetChild (3).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
			
			
			
			Stickers_Non_Use (true);

		}
		
		
	}

	/// <summary>
	/// Price 300, emoji_Number 9, the last price in steps of 50.
	/// </summary>
	public void Tire9(int tire_index)
	{

		
		if (GameManager.Instance.coin_score < 300 && PlayerPrefs.GetInt ("emoji" + (tire_index)) != 1) {
		} 
		else {

			
			if(PlayerPrefs.GetInt ("emoji" + (tire_index)) == 0)
			{
				
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 300;
				PlayerPrefs.SetInt("emoji" + (tire_index), 1);
				
			}

			GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
			GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
			
			GameManager.Instance.emoji_Number = 9;
			
			Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			
			GameObject.Find ("car1").transform.GetChild (3).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
			
			
			
			Stickers_Non_Use (true);

		}
		
		
	}

	/// <summary>
	/// From here prices rise in steps of 100, starting at 400.
	/// </summary>
	public void Tire10(int tire_index)
	{


		if (GameManager.Instance.coin_score < 400 && PlayerPrefs.GetInt ("emoji" + (tire_index)) != 1) {
		} 
		else {

			if(PlayerPrefs.GetInt ("emoji" + (tire_index)) == 0)
			{
				
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 400;
				PlayerPrefs.SetInt("emoji" + (tire_index), 1);
				
			}

			GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
			GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
			
			GameManager.Instance.emoji_Number = 10;
			
			Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			
			GameObject.Find ("car1").transform.GetChild (3).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
			
			
			
			Stickers_Non_Use (true);

		}
		
		
	}

	/// <summary>
	/// Price 500, emoji_Number 11.
	/// </summary>
	public void Tire11(int tire_index)
	{

		
		if (GameManager.Instance.coin_score < 500 && PlayerPrefs.GetInt ("emoji" + (tire_index)) != 1) {
		} 
		else {

			
			if(PlayerPrefs.GetInt ("emoji" + (tire_index)) == 0)
			{
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 500;
				PlayerPrefs.SetInt("emoji" + (tire_index), 1);
				
			}

			GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
			GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
			
			GameManager.Instance.emoji_Number = 11;
			
			Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			
			GameObject.Find ("car1").transform.GetChild (3).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
			
			
			
			Stickers_Non_Use (true);

		}
		
		
	}

	/// <summary>
	/// Price 600, emoji_Number 12.
	/// </summary>
	public void Tire12(int tire_index)
	{

		
		if (GameManager.Instance.coin_score < 600 && PlayerPrefs.GetInt ("emoji" + (tire_index)) != 1) {
		} 
		else {

			
			if(PlayerPrefs.GetInt ("emoji" + (tire_index)) == 0)
			{
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 600;
				PlayerPrefs.SetInt("emoji" + (tire_index), 1);
				
			}

			GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
			GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
			
			GameManager.Instance.emoji_Number = 12;
			
			Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			
			GameObject.Find ("car1").transform.GetChild (3).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
			
			
			
			Stickers_Non_Use (true);

		}
		
		
	}

	/// <summary>
	/// Price 700, emoji_Number 13.
	/// </summary>
	public void Tire13(int tire_index)
	{

		
		if (GameManager.Instance.coin_score < 700 && PlayerPrefs.GetInt ("emoji" + (tire_index)) != 1) {
		} 
		else {

			
			if(PlayerPrefs.GetInt ("emoji" + (tire_index)) == 0)
			{
				
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 700;
				PlayerPrefs.SetInt("emoji" + (tire_index), 1);
				
			}

			GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
			GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
			
			GameManager.Instance.emoji_Number = 13;
			
			Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			
			GameObject.Find ("car1").transform.GetChild (3).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
			
			
			
			Stickers_Non_Use (true);

		}
		
		
	}

	/// <summary>
	/// Price 800, emoji_Number 14.
	/// </summary>
	public void Tire14(int tire_index)
	{

		
		if (GameManager.Instance.coin_score < 800 && PlayerPrefs.GetInt ("emoji" + (tire_index)) != 1) {
		} 
		else {

			if(PlayerPrefs.GetInt ("emoji" + (tire_index)) == 0)
			{
				
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 800;
				PlayerPrefs.SetInt("emoji" + (tire_index), 1);
				
			}

			GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
			GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
			
			GameManager.Instance.emoji_Number = 14;
			
			Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			
			GameObject.Find ("car1").transform.GetChild (3).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
			
			
			
			Stickers_Non_Use (true);

		}
		
		
	}

	/// <summary>
	/// The highest price, 900 coins, with emoji_Number 15.
	/// </summary>
	public void Tire15(int tire_index)
	{

		
		if (GameManager.Instance.coin_score < 900 && PlayerPrefs.GetInt ("emoji" + (tire_index)) != 1) {
		} 
		else {

			if(PlayerPrefs.GetInt ("emoji" + (tire_index)) == 0)
			{
				
				EventSystem.current.currentSelectedGameObject.transform.GetChild (0).transform.localScale = Vector3.zero;
				GameManager.Instance.coin_score = GameManager.Instance.coin_score - 900;
				PlayerPrefs.SetInt("emoji" + (tire_index), 1);
				
			}

			GameObject.Find ("actionCompleteSound1").GetComponent<AudioSource>().Play ();
			GameObject.Find ("actionCompleteSound2").GetComponent<AudioSource>().Play ();
			
			GameManager.Instance.emoji_Number = 15;
			
			Instantiate (Particles3, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			Instantiate (Particles1, GameObject.Find ("car1").transform.GetChild (3).transform.position, Quaternion.identity);
			
			
			GameObject.Find ("car1").transform.GetChild (3).gameObject.GetComponent<SpriteRenderer> ().sprite = tire_sprites [tire_index];
			
			
			
			Stickers_Non_Use (true);

		}
		
		
	}

	/// <summary>
	/// Every handler here calls this with true; passing false hides car1's sticker child. The flag
	/// is stored in GameManager.Instance.emojies_use_non first, and the renderer then follows the
	/// stored value.
	/// </summary>
	public void Stickers_Non_Use(bool emojies_bool)
	{
		GameManager.Instance.emojies_use_non = emojies_bool;

			
		if (GameManager.Instance.emojies_use_non == true) {
			GameObject.Find ("car1").transform.GetChild (3).GetComponent<SpriteRenderer> ().enabled = true;
		}
		else {
		GameObject.Find ("car1").transform.GetChild (3).GetComponent<SpriteRenderer> ().enabled = false;
		}
		
		// UnityEngine.Object converts to false when the reference is unassigned or destroyed, so
		// the pop-up is hidden and the timer reset only when a pop-up exists. Scaling to zero
		// hides it but leaves it active.
		if (cloud_pop_up) {
			cloud_pop_up.transform.localScale = Vector3.zero;
			GameManager.Instance.cloud_pop_up_timer = 0;
		}
	}

	void button_Next()
	{
		// Loads the scene at build index 5 in the build settings.
		Application.LoadLevel (5);
	}

	void button_Back()
	{
		// Loads the scene at build index 3 in the build settings.
		Application.LoadLevel (3);
	}
	
}
