/*
 * Sets up the player's car in the race scene and drives it from mouse input. Awake activates the
 * one car object matching GameManager.Instance.carNumber (1 to 4; any other value activates none).
 * Start then wires the camera, replay and stop buttons to the object named "car1" and picks its
 * sprites from the GameManager numbers. Pressing on this object adds a Scale_1 component to the
 * repair or oil pop-up when green_Img3 or green_Img4 is at or below zero; otherwise it sets stop
 * on the car's BirdScript1 so the car accelerates, and releasing clears stop.
 */
using UnityEngine;
using UnityEngine.UI;

public class Accelartor : MonoBehaviour {
	public BirdScript1 birdScript;
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject pop_up_1;
	public GameObject pop_up_2;
	public GameObject pop_up_3;
	public GameObject pop_up_4;
	public GameObject pop_up_5;
	public int car_number;


	void Awake (){
	
		if (GameManager.Instance.carNumber == 1) {
			car1.SetActive (true);
		}
		if (GameManager.Instance.carNumber == 2) {
			car2.SetActive (true);	
		}
		if (GameManager.Instance.carNumber == 3) {
			car3.SetActive (true);
		}
		if (GameManager.Instance.carNumber == 4) {
			car4.SetActive (true);
		}

	}
	// Use this for initialization
	void Start () {
		// GameObject.Find only returns active objects, so this relies on Awake having already
		// activated the chosen car, which must be named car1.
		GameObject.Find ("BirdFollower").GetComponent<CameraFollow> ().target = GameObject.Find ("car1").transform;
		gameObject.GetComponent<Accelartor> ().birdScript = GameObject.Find ("car1").GetComponent<BirdScript1> ();
		GameObject.Find ("replay").GetComponent<tk2dButton> ().targetObject = GameObject.Find ("car1");
		GameObject.Find ("stopButton").GetComponent<tk2dButton> ().targetObject = GameObject.Find ("car1");
		// Paths are relative to a Resources folder; for carNumber 2 and carColorNumber 3 this
		// loads "car2/3".
		GameObject.Find ("car1").GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite>("car" + GameManager.Instance.carNumber + "/" + GameManager.Instance.carColorNumber);
		GameObject.Find ("tire1").GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite>("Tire/tire" + GameManager.Instance.tireNumber);
		GameObject.Find ("tire2").GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite>("Tire/tire" + GameManager.Instance.tireNumber);
		GameObject.Find ("sticker_use").GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite>("q" + GameManager.Instance.carNumber + "/" + GameManager.Instance.sticker_Number);
		GameObject.Find ("emoji_sir").GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite>("cap" + GameManager.Instance.carNumber + "/" + GameManager.Instance.emoji_Number);
		pop_up_1.GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite>("repair_pop_up/" + GameManager.Instance.carNumber);
		pop_up_2.GetComponent<SpriteRenderer> ().sprite = Resources.Load <Sprite>("oil_pop_up/" + GameManager.Instance.carNumber);

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown(){
		
		if (GameManager.Instance.green_Img3 <= 0) {
			pop_up_1.AddComponent<Scale_1> ();
		} else if (GameManager.Instance.green_Img4 <= 0) {
			Debug.Log ("need oil");
			pop_up_2.AddComponent<Scale_1> ();
		} else {
			// Clearing constraints undoes the FreezePositionX that BirdScript1.StopTheCar sets, so
			// the car can move again.
			birdScript.GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
			birdScript.stop = true;
			GameObject.Find ("sound_race").GetComponent<AudioSource> ().Play ();


		}

	}

	void OnMouseUp(){
		birdScript.stop = false;
		GameObject.Find ("sound_race").GetComponent<AudioSource> ().Stop();
	}
	void Cross_Button(){
		pop_up_1.AddComponent<Scale_0> ();
	}
	void Cross_Button1(){
		pop_up_2.AddComponent<Scale_0> ();
	}
	void Cross_Button2(){
		pop_up_3.AddComponent<Scale_0> ();
	}
	

}
