/*
 * Keeps four progress bars in step with saved values and pays out when one fills. Start copies the
 * PlayerPrefs floats green_image1 to green_image4 into GameManager. Each frame, Update clamps
 * negatives to 0, scales the objects named green_Img1 to green_Img4 vertically by the saved
 * values, and fills green_Img5 once all four are 1. A value of exactly 0.8 is raised to 1 and
 * saved, spawns coins at car1 for three seconds, and triggers an ad call.
 */
using UnityEngine;

public class Green_Img : MonoBehaviour 
{

	public GameObject Coin_Score;
	public GameObject petrol_arrow_off;
	public float min;
	// Use this for initialization
	void Start () 
	{
		// Missing keys read as 0, so a fresh save starts every bar empty.
		GameManager.Instance.green_Img1 = PlayerPrefs.GetFloat ("green_image1");
		GameManager.Instance.green_Img2 = PlayerPrefs.GetFloat ("green_image2");
		GameManager.Instance.green_Img3 = PlayerPrefs.GetFloat ("green_image3");
		GameManager.Instance.green_Img4 = PlayerPrefs.GetFloat ("green_image4");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (GameManager.Instance.green_Img1 < 0)
		{
			GameManager.Instance.green_Img1 = 0;
			PlayerPrefs.SetFloat ("green_image1", 0);
		}
		if (GameManager.Instance.green_Img2 < 0)
		{
			GameManager.Instance.green_Img2 = 0;
			PlayerPrefs.SetFloat ("green_image2", 0);
		}
		if (GameManager.Instance.green_Img3 < 0)
		{
			GameManager.Instance.green_Img3 = 0;
			PlayerPrefs.SetFloat ("green_image3", 0);
		}
		if (GameManager.Instance.green_Img4 < 0)
		{
			GameManager.Instance.green_Img4 = 0;
			PlayerPrefs.SetFloat ("green_image4", 0);
		}

		// Bar height comes from PlayerPrefs rather than GameManager, so a change not written with
		// SetFloat does not show. The width copies this object's own x scale.
		GameObject.Find ("green_Img1").transform.localScale = new Vector2 (gameObject.transform.localScale.x, PlayerPrefs.GetFloat ("green_image1"));
		GameObject.Find ("green_Img2").transform.localScale =  new Vector2 (gameObject.transform.localScale.x, PlayerPrefs.GetFloat ("green_image2"));
		GameObject.Find ("green_Img3").transform.localScale =  new Vector2 (gameObject.transform.localScale.x, PlayerPrefs.GetFloat ("green_image3"));
		GameObject.Find ("green_Img4").transform.localScale =  new Vector2 (gameObject.transform.localScale.x, PlayerPrefs.GetFloat ("green_image4"));

		// This method never lowers green_Img5, so once all four bars reach 1 it stays full even if
		// one later drops.
		if(GameManager.Instance.green_Img1 == 1 && GameManager.Instance.green_Img2 == 1 && GameManager.Instance.green_Img3 == 1 && GameManager.Instance.green_Img4 == 1)
		{
			GameManager.Instance.green_Img5 = 1;
			GameObject.Find ("green_Img5").transform.localScale =  new Vector2 (gameObject.transform.localScale.x, GameManager.Instance.green_Img5);
		}else
		{
			GameObject.Find ("green_Img5").transform.localScale =  new Vector2 (gameObject.transform.localScale.x, GameManager.Instance.green_Img5);
		}

		// Snapping the value to 1 in the same frame makes this block run once per fill. Each bar
		// calls a different ad method.
		if (GameManager.Instance.green_Img1 == 0.8f) 
		{
			GameManager.Instance.green_Img1 = 1;
			PlayerPrefs.SetFloat ("green_image1",GameManager.Instance.green_Img1);
			// Schedules a coin_speed call at each 0.1-second step from 0 up to 3 seconds. Invoke
			// queues every call separately, which gives a stream of about thirty coins.
			for(float i=0;i<3;i = i+0.1f)
			{
				Invoke("coin_speed",i);
			}
			DorbeVan.ShowInterstitial();
		}

		if (GameManager.Instance.green_Img2 == 0.8f) 
		{
			GameManager.Instance.green_Img2 = 1;
			PlayerPrefs.SetFloat ("green_image2",GameManager.Instance.green_Img2);
			for(float i=0;i<3;i = i+0.1f)
			{
				Invoke("coin_speed",i);
			}
			DorbeVan.ShowChartboost();
			AdmobScript.instance.RequestInterstitial();
		}

		if (GameManager.Instance.green_Img3 == 0.8f) 
		{
			GameManager.Instance.green_Img3 = 1;
			PlayerPrefs.SetFloat ("green_image3",GameManager.Instance.green_Img3);
			for(float i=0;i<3;i = i+0.1f)
			{
				Invoke("coin_speed",i);
			}
			AdmobScript.instance.showInterstitial();
		}

		if (GameManager.Instance.green_Img4 == 0.8f) 
		{
			GameManager.Instance.green_Img4 = 1;
			PlayerPrefs.SetFloat ("green_image4",GameManager.Instance.green_Img4);
			for(float i=0;i<3;i = i+0.1f)
			{
				Invoke("coin_speed",i);
			}
			DorbeVan.ShowUnityAd();
			AdmobScript.instance.RequestInterstitial();
		}

		// The petrol arrow shows only while bar 4 is below 0.6 and arrow_pertrol_need is set;
		// petrol_arrow_off may be unassigned.
		if (GameManager.Instance.green_Img4 < 0.6f && GameManager.Instance.arrow_pertrol_need) {
			if (petrol_arrow_off){
				petrol_arrow_off.GetComponent<SpriteRenderer>().enabled = true;
			}
		} 
		else if(petrol_arrow_off)
		{
			petrol_arrow_off.GetComponent<SpriteRenderer>().enabled = false;
		}
	}

	void coin_speed()
	{
		Instantiate (Coin_Score, GameObject.Find ("car1").transform.position, Quaternion.identity);
	}
}
