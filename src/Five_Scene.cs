/*
 * Drives a car-colour selection scene: each TireN button handler plays sounds and tints three
 * particle systems with the colour of a scene object named colorNN. It stores the choice in
 * GameManager.Instance.carColorNumber and, one second later, swaps the car sprite and may grant a
 * coin effect. Options 1 to 3 have no price. Options 4 to 10 are paid once from
 * GameManager.Instance.coin_score, and ownership is saved in PlayerPrefs under "color" plus the
 * button's index. Start reads those same keys to restore which buttons show their first child on
 * reload.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using EasyMobile;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;


public class Five_Scene : MonoBehaviour
{

	/// <summary>
	/// Particles1 to Particles3 receive the chosen colour; Coin_Score is a prefab spawned at the
	/// car; cloud_pop_up is hidden after a colour change when assigned.
	/// </summary>
	public GameObject Particles1, Particles2, Particles3, Particles4, Coin_Score, cloud_pop_up;
	/// <summary>
	/// Filled in Start from Resources under folder_Name; its length sets how many children Start
	/// collects into image_use.
	/// </summary>
	public Sprite[] tire_sprites;
	public string folder_Name;
	/// <summary>
	/// Holds this object's first tire_sprites.Length children, in hierarchy order, so it must be at
	/// least that long.
	/// </summary>
	public GameObject[] image_use;

	void Start()
	{

		// For example, carNumber 3 gives "car3", so the loop loads "car3/1", "car3/2" and so on,
		// the same path scheme CarColor_Number uses.
		folder_Name = "car" + GameManager.Instance.carNumber;
		for (int i = 1; i <= tire_sprites.Length; i++)
		{
			if (folder_Name != null)
			{
				tire_sprites[i - 1] = Resources.Load<Sprite>(folder_Name + "/" + i);
			}
			Debug.Log(i - 1);
			// Needs this transform to have at least tire_sprites.Length children, or GetChild
			// throws.
			image_use[i - 1] = gameObject.transform.GetChild(i - 1).gameObject;
		}
		// Starts at 3 because the first three options are free and have no saved purchase flag;
		// for each later index a stored 1 scales that button's first child to zero. This only
		// matches the TireN purchases if each button's tire_index equals its child position here.
		for (int i = 3; i < image_use.Length; i++)
		{
			if (PlayerPrefs.GetInt("color" + i) == 1)
			{
				image_use[i].transform.GetChild(0).transform.localScale = Vector3.zero;
			}
		}
	}

	void AdsShow()
	{
	}

	void Update()
	{
	}

	/// <summary>
	/// Free option 1; tire_index is not read. It logs the selected UI object's name, so it expects
	/// to be called from a UI click that leaves a current selection.
	/// </summary>
	public void Tire1(int tire_index)
	{
		Debug.Log("yestes.Clone..........");
		Debug.Log(EventSystem.current.currentSelectedGameObject.name);
		GameObject.Find("bloreSound").GetComponent<AudioSource>().Play();
		GameObject.Find("actionCompleteSound1").GetComponent<AudioSource>().Play();
		GameObject.Find("actionCompleteSound2").GetComponent<AudioSource>().Play();

		GameManager.Instance.carColorNumber = 1;
		// Each option reads its tint from a scene object named colorNN at call time, so that
		// object must exist and have a SpriteRenderer.
		Particles1.GetComponent<ParticleSystem>().startColor = GameObject.Find("color11").GetComponent<SpriteRenderer>().color;
		Particles2.GetComponent<ParticleSystem>().startColor = GameObject.Find("color11").GetComponent<SpriteRenderer>().color;
		Particles3.GetComponent<ParticleSystem>().startColor = GameObject.Find("color11").GetComponent<SpriteRenderer>().color;
		Particles1.GetComponent<ParticleSystem>().Play();
		Particles2.GetComponent<ParticleSystem>().Play();
		Particles3.GetComponent<ParticleSystem>().Play();

		GameObject.Find("bloreSound").GetComponent<AudioSource>().Play();

		// Invoked by method name after one second, so renaming CarColor_Number silently breaks
		// every option.
		Invoke("CarColor_Number", 1f);

	}

	/// <summary>
	/// Free option 2: same flow as Tire1 but with a single sound and the colour from "color22".
	/// </summary>
	public void Tire2(int tire_index)
	{
		GameObject.Find("bloreSound").GetComponent<AudioSource>().Play();


		GameManager.Instance.carColorNumber = 2;
		Particles1.GetComponent<ParticleSystem>().startColor = GameObject.Find("color22").GetComponent<SpriteRenderer>().color;
		Particles2.GetComponent<ParticleSystem>().startColor = GameObject.Find("color22").GetComponent<SpriteRenderer>().color;
		Particles3.GetComponent<ParticleSystem>().startColor = GameObject.Find("color22").GetComponent<SpriteRenderer>().color;
		Particles1.GetComponent<ParticleSystem>().Play();
		Particles2.GetComponent<ParticleSystem>().Play();
		Particles3.GetComponent<ParticleSystem>().Play();

		Invoke("CarColor_Number", 1f);
	}
	/// <summary>
	/// Free option 3: same flow as Tire1, coloured from "color33".
	/// </summary>
	public void Tire3(int tire_index)
	{
		GameObject.Find("bloreSound").GetComponent<AudioSource>().Play();
		GameObject.Find("actionCompleteSound1").GetComponent<AudioSource>().Play();
		GameObject.Find("actionCompleteSound2").GetComponent<AudioSource>().Play();
		GameManager.Instance.carColorNumber = 3;
		Particles1.GetComponent<ParticleSystem>().startColor = GameObject.Find("color33").GetComponent<SpriteRenderer>().color;
		Particles2.GetComponent<ParticleSystem>().startColor = GameObject.Find("color33").GetComponent<SpriteRenderer>().color;
		Particles3.GetComponent<ParticleSystem>().startColor = GameObject.Find("color33").GetComponent<SpriteRenderer>().color;
		Particles1.GetComponent<ParticleSystem>().Play();
		Particles2.GetComponent<ParticleSystem>().Play();
		Particles3.GetComponent<ParticleSystem>().Play();
		Invoke("CarColor_Number", 1f);
	}
	/// <summary>
	/// Paid option costing 50 coins, and Tire5 to Tire10 repeat this pattern with their own price.
	/// </summary>
	public void Tire4(int tire_index)
	{
		// Refuses only when the player is short of coins and has not bought it yet, so an owned
		// option is always selectable. For example, with 40 coins and no purchase it returns
		// without any sound or change.
		if (GameManager.Instance.coin_score < 50 && PlayerPrefs.GetInt("color" + tire_index) != 1)
		{
			return;
		}
		// First purchase: it hides the clicked button's first child, charges the price, and saves
		// the flag so the next selection is free. For example, 120 coins at Tire5's price of 100
		// leaves 20.
		if (PlayerPrefs.GetInt("color" + tire_index) == 0)
		{
			// Acts on whichever UI object is currently selected, so this must run from that
			// button's own click.
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score -= 50;
			PlayerPrefs.SetInt("color" + tire_index, 1);
		}

		GameObject.Find("bloreSound").GetComponent<AudioSource>().Play();
		GameManager.Instance.carColorNumber = 4;
		Particles1.GetComponent<ParticleSystem>().startColor = GameObject.Find("color44").GetComponent<SpriteRenderer>().color;
		Particles2.GetComponent<ParticleSystem>().startColor = GameObject.Find("color44").GetComponent<SpriteRenderer>().color;
		Particles3.GetComponent<ParticleSystem>().startColor = GameObject.Find("color44").GetComponent<SpriteRenderer>().color;
		Particles1.GetComponent<ParticleSystem>().Play();
		Particles2.GetComponent<ParticleSystem>().Play();
		Particles3.GetComponent<ParticleSystem>().Play();
		Invoke("CarColor_Number", 1f);
	}
	/// <summary>
	/// Paid option costing 100 coins, sets carColorNumber 5 and takes its colour from "color55".
	/// </summary>
	public void Tire5(int tire_index)
	{
		if (GameManager.Instance.coin_score < 100 && PlayerPrefs.GetInt("color" + tire_index) != 1)
		{
			return;
		}
		if (PlayerPrefs.GetInt("color" + tire_index) == 0)
		{
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score -= 100;
			PlayerPrefs.SetInt("color" + tire_index, 1);
		}

		GameObject.Find("bloreSound").GetComponent<AudioSource>().Play();
		GameManager.Instance.carColorNumber = 5;
		Particles1.GetComponent<ParticleSystem>().startColor = GameObject.Find("color55").GetComponent<SpriteRenderer>().color;
		Particles2.GetComponent<ParticleSystem>().startColor = GameObject.Find("color55").GetComponent<SpriteRenderer>().color;
		Particles3.GetComponent<ParticleSystem>().startColor = GameObject.Find("color55").GetComponent<SpriteRenderer>().color;
		Particles1.GetComponent<ParticleSystem>().Play();
		Particles2.GetComponent<ParticleSystem>().Play();
		Particles3.GetComponent<ParticleSystem>().Play();
		Invoke("CarColor_Number", 1f);
	}
	/// <summary>
	/// Paid option costing 150 coins, colour number 6, tint from "color66".
	/// </summary>
	public void Tire6(int tire_index)
	{
		if (GameManager.Instance.coin_score < 150 && PlayerPrefs.GetInt("color" + tire_index) != 1)
		{
			return;
		}
		if (PlayerPrefs.GetInt("color" + tire_index) == 0)
		{
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score -= 150;
			PlayerPrefs.SetInt("color" + tire_index, 1);
		}

		GameObject.Find("bloreSound").GetComponent<AudioSource>().Play();
		GameManager.Instance.carColorNumber = 6;
		Particles1.GetComponent<ParticleSystem>().startColor = GameObject.Find("color66").GetComponent<SpriteRenderer>().color;
		Particles2.GetComponent<ParticleSystem>().startColor = GameObject.Find("color66").GetComponent<SpriteRenderer>().color;
		Particles3.GetComponent<ParticleSystem>().startColor = GameObject.Find("color66").GetComponent<SpriteRenderer>().color;
		Particles1.GetComponent<ParticleSystem>().Play();
		Particles2.GetComponent<ParticleSystem>().Play();
		Particles3.GetComponent<ParticleSystem>().Play();
		Invoke("CarColor_Number", 1f);
	}
	/// <summary>
	/// Paid option costing 200 coins, colour number 7, tint from "color77".
	/// </summary>
	public void Tire7(int tire_index)
	{
		if (GameManager.Instance.coin_score < 200 && PlayerPrefs.GetInt("color" + tire_index) != 1)
		{
			return;
		}
		if (PlayerPrefs.GetInt("color" + tire_index) == 0)
		{
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score -= 200;
			PlayerPrefs.SetInt("color" + tire_index, 1);
		}

		GameObject.Find("bloreSound").GetComponent<AudioSource>().Play();
		GameManager.Instance.carColorNumber = 7;
		Particles1.GetComponent<ParticleSystem>().startColor = GameObject.Find("color77").GetComponent<SpriteRenderer>().color;
		Particles2.GetComponent<ParticleSystem>().startColor = GameObject.Find("color77").GetComponent<SpriteRenderer>().color;
		Particles3.GetComponent<ParticleSystem>().startColor = GameObject.Find("color77").GetComponent<SpriteRenderer>().color;
		Particles1.GetComponent<ParticleSystem>().Play();
		Particles2.GetComponent<ParticleSystem>().Play();
		Particles3.GetComponent<ParticleSystem>().Play();
		Invoke("CarColor_Number", 1f);
	}
	/// <summary>
	/// Paid option costing 250 coins, colour number 8, tint from "color88".
	/// </summary>
	public void Tire8(int tire_index)
	{
		if (GameManager.Instance.coin_score < 250 && PlayerPrefs.GetInt("color" + tire_index) != 1)
		{
			return;
		}
		if (PlayerPrefs.GetInt("color" + tire_index) == 0)
		{
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score -= 250;
			PlayerPrefs.SetInt("color" + tire_index, 1);
		}

		GameObject.Find("bloreSound").GetComponent<AudioSource>().Play();
		GameManager.Instance.carColorNumber = 8;
		Particles1.GetComponent<ParticleSystem>().startColor = GameObject.Find("color88").GetComponent<SpriteRenderer>().color;
		Particles2.GetComponent<ParticleSystem>().startColor = GameObject.Find("color88").GetComponent<SpriteRenderer>().color;
		Particles3.GetComponent<ParticleSystem>().startColor = GameObject.Find("color88").GetComponent<SpriteRenderer>().color;
		Particles1.GetComponent<ParticleSystem>().Play();
		Particles2.GetComponent<ParticleSystem>().Play();
		Particles3.GetComponent<ParticleSystem>().Play();
		Invoke("CarColor_Number", 1f);
	}
	/// <summary>
	/// Paid option costing 300 coins, colour number 9, tint from "color99".
	/// </summary>
	public void Tire9(int tire_index)
	{
		if (GameManager.Instance.coin_score < 300 && PlayerPrefs.GetInt("color" + tire_index) != 1)
		{

			return;
		}
		if (PlayerPrefs.GetInt("color" + tire_index) == 0)
		{
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score -= 300;
			PlayerPrefs.SetInt("color" + tire_index, 1);
		}

		GameObject.Find("bloreSound").GetComponent<AudioSource>().Play();
		GameManager.Instance.carColorNumber = 9;
		Particles1.GetComponent<ParticleSystem>().startColor = GameObject.Find("color99").GetComponent<SpriteRenderer>().color;
		Particles2.GetComponent<ParticleSystem>().startColor = GameObject.Find("color99").GetComponent<SpriteRenderer>().color;
		Particles3.GetComponent<ParticleSystem>().startColor = GameObject.Find("color99").GetComponent<SpriteRenderer>().color;
		Particles1.GetComponent<ParticleSystem>().Play();
		Particles2.GetComponent<ParticleSystem>().Play();
		Particles3.GetComponent<ParticleSystem>().Play();
		Invoke("CarColor_Number", 1f);
	}
	/// <summary>
	/// Paid option costing 400 coins, the only step above 50; its tint comes from "color1010".
	/// </summary>
	public void Tire10(int tire_index)
	{

		if (GameManager.Instance.coin_score < 400 && PlayerPrefs.GetInt("color" + tire_index) != 1)
		{
			return;
		}
		if (PlayerPrefs.GetInt("color" + tire_index) == 0)
		{
			EventSystem.current.currentSelectedGameObject.transform.GetChild(0).transform.localScale = Vector3.zero;
			GameManager.Instance.coin_score -= 400;
			PlayerPrefs.SetInt("color" + tire_index, 1);
		}

		GameObject.Find("bloreSound").GetComponent<AudioSource>().Play();

		Particles1.GetComponent<ParticleSystem>().startColor = GameObject.Find("color1010").GetComponent<SpriteRenderer>().color;
		Particles2.GetComponent<ParticleSystem>().startColor = GameObject.Find("color1010").GetComponent<SpriteRenderer>().color;
		Particles3.GetComponent<ParticleSystem>().startColor = GameObject.Find("color1010").GetComponent<SpriteRenderer>().color;
		Particles1.GetComponent<ParticleSystem>().Play();
		Particles2.GetComponent<ParticleSystem>().Play();
		Particles3.GetComponent<ParticleSystem>().Play();
		// Set before the Invoke, as in the other options, so the delayed sprite swap loads sprite
		// 10.
		GameManager.Instance.carColorNumber = 10;
		Invoke("CarColor_Number", 1f);
	}

	/// <summary>
	/// Toggles the SpriteRenderer on child 3 of "car1"; stickers_use_non being true means that
	/// renderer is currently off, and each call flips both.
	/// </summary>
	public void Stickers_Non_Use()
	{
		if (GameManager.Instance.stickers_use_non == true)
		{
			GameObject.Find("car1").transform.GetChild(3).GetComponent<SpriteRenderer>().enabled = true;
			GameManager.Instance.stickers_use_non = false;
		}
		else
		{
			GameObject.Find("car1").transform.GetChild(3).GetComponent<SpriteRenderer>().enabled = false;
			GameManager.Instance.stickers_use_non = true;
		}
	}

	private void button_Next()
	{
		// Loads the scene at build index 5, so reordering the build list changes the destination.
		Application.LoadLevel(5);
	}

	/// <summary>
	/// Loads the scene at build index 3.
	/// </summary>
	private void button_Back()
	{
		Application.LoadLevel(3);
	}

	/// <summary>
	/// Runs one second after a colour choice. It loads "car{carNumber}/{carColorNumber}" from
	/// Resources onto the "car1" renderer, then handles the coin reward and the pop-up.
	/// </summary>
	private void CarColor_Number()
	{
		GameObject.Find("car1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("car" + GameManager.Instance.carNumber + "/" + GameManager.Instance.carColorNumber);
		Debug.Log(PlayerPrefs.GetInt("green_image2_4f"));
		Debug.Log(PlayerPrefs.GetInt("green_image2_2f"));
		Debug.Log(PlayerPrefs.GetInt("green_image2_6f"));
		Debug.Log(PlayerPrefs.GetInt("green_image2_8f"));
		Debug.Log(PlayerPrefs.GetInt("green_image2_10f"));

		// Grants the reward while green_Img2 is below 1 or the "green_image2_2f" key is still 0.
		// The first pass stores 22 under that key, so from then on only green_Img2 decides.
		if (GameManager.Instance.green_Img2 < 1f || PlayerPrefs.GetInt("green_image2_2f") == 0)
		{
			GameManager.Instance.green_image2_2f = 22;
			Instantiate(Coin_Score, GameObject.Find("car1").transform.position, Quaternion.identity);
			if (GameManager.Instance.green_Img2 < 1f)
			{
				// Grows in steps of 0.2 and is saved each time, so five rewards from 0 bring it to
				// about 1 and stop further coins.
				GameManager.Instance.green_Img2 += 0.2f;
			}
			PlayerPrefs.SetFloat("green_image2", GameManager.Instance.green_Img2);
			PlayerPrefs.SetInt("green_image2_2f", GameManager.Instance.green_image2_2f);
		}


		// Unity's null check lets this scene run without a pop-up assigned. When one exists it is
		// shrunk to zero and its shared timer reset.
		if (cloud_pop_up)
		{
			cloud_pop_up.transform.localScale = Vector3.zero;
			GameManager.Instance.cloud_pop_up_timer = 0;
		}
	}

}
