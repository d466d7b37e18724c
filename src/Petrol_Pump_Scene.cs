/*
 * Sets up the fuel scene from choices stored in GameManager. Start loads the car, tire, sticker
 * and emoji sprites from Resources and copies position and scale from per-car marker objects whose
 * names end in carNumber. Pump waits 3 seconds, then records the step as done, moves "nul", hides
 * "hole" and spawns the coin and particle effects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Petrol_Pump_Scene : MonoBehaviour {
	public GameObject Particles1,Particles2,Particles3,Particles4,Coin_Score;
	#region

	void Start () {
		// Paths come from GameManager fields, e.g. carNumber 2 and carColorNumber 3 give "car2/3";
		// a missing resource loads as null and leaves the renderer without a sprite.
		GameObject.Find ("car1").GetComponent<SpriteRenderer> ().sprite =
			Resources.Load<Sprite> ("car" + GameManager.Instance.carNumber +"/"+ GameManager.Instance.carColorNumber);
		GameObject.Find ("tire1").GetComponent<SpriteRenderer> ().sprite =
			Resources.Load<Sprite> ("Tire/tire" + GameManager.Instance.tireNumber);
		GameObject.Find ("tire2").GetComponent<SpriteRenderer> ().sprite =
			Resources.Load<Sprite> ("Tire/tire" + GameManager.Instance.tireNumber);
		GameObject.Find ("sticker_use").GetComponent<SpriteRenderer> ().sprite =
			Resources.Load<Sprite> ("q"+GameManager.Instance.carNumber +"/"+ GameManager.Instance.sticker_Number);
		GameObject.Find ("emoji_sir").GetComponent<SpriteRenderer> ().sprite =
			Resources.Load<Sprite> ("emoji_car/" + GameManager.Instance.emoji_Number);


		// Markers are found by name plus carNumber, so with carNumber 2 the car copies "car02" and
		// the wheels copy "front_Tire2" and "back_Tire2"; a missing marker makes Find return null
		// and the line throws.
		GameObject.Find("car1").transform.localPosition=GameObject.Find("car0"+GameManager.Instance.carNumber).transform.localPosition;
		GameObject.Find("car1").transform.localScale=GameObject.Find("car0"+GameManager.Instance.carNumber).transform.localScale;
		GameObject.Find("tire1").transform.localPosition=GameObject.Find("front_Tire"+GameManager.Instance.carNumber).transform.localPosition;
		GameObject.Find("tire2").transform.localPosition=GameObject.Find("back_Tire"+GameManager.Instance.carNumber).transform.localPosition;
		GameObject.Find("tire1").transform.localScale=GameObject.Find("front_Tire"+GameManager.Instance.carNumber).transform.localScale;
		GameObject.Find("tire2").transform.localScale=GameObject.Find("back_Tire"+GameManager.Instance.carNumber).transform.localScale;
		GameObject.Find("emoji_sir").transform.localPosition=GameObject.Find("emoji_use"+GameManager.Instance.carNumber).transform.localPosition;


		GameObject.Find("sticker_use").transform.localPosition=GameObject.Find("sticker_use"+GameManager.Instance.carNumber).transform.localPosition;
		GameObject.Find("hole").transform.localPosition=GameObject.Find("hole"+GameManager.Instance.carNumber).transform.localPosition;
		// Gives the Drag22 script on "nul" its per-car target marker.
		GameObject.Find("nul").GetComponent<Drag22>().fixed_position=GameObject.Find("null_position"+GameManager.Instance.carNumber);

		Invoke ("AdsShow",4f);
	}
	void AdsShow(){
	}
	void Update () {
	}

	public void Pump(){
		// Each call schedules its own Pump1, so two calls within 3 seconds pay out twice.
		Invoke ("Pump1",3f);
	}
	void Pump1(){
		// Raises green_Img4 to 1 only when it is below 1 and saves it as "green_image4"; a value
		// of 1 or more is left unchanged.
		if (GameManager.Instance.green_Img4 < 1) {
			GameManager.Instance.green_Img4 = 1;
			PlayerPrefs.SetFloat ("green_image4", GameManager.Instance.green_Img4);
		}
		GameObject.Find ("nul").transform.localPosition=GameObject.Find("null_position11").transform.localPosition;
		GameObject.Find ("hole").transform.localScale = new Vector3 (0, 0, 0);
		Instantiate (Coin_Score, GameObject.Find ("car1").transform.position, Quaternion.identity);
		Instantiate (Particles1, GameObject.Find ("car1").transform.position, Quaternion.identity);
		Instantiate (Particles3, GameObject.Find ("car1").transform.position, Quaternion.identity);
	}
	#endregion
}
