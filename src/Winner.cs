/*
 * Rewards the car when it reaches a goal trigger. When a collider belonging to check_component or
 * any of its descendants enters, it spawns optional particles, activates enable_jumper, and plays
 * two sounds. It then removes that collider, schedules about 30 coin spawns at car1 over three
 * seconds, and shows an ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class Winner : MonoBehaviour {

	public GameObject OtherGameObject;
	public GameObject Particles;
	public GameObject Particles1;
	public float itween_delay;
	public float itween_time=2.0f;
	public GameObject Coin_Score;

	public float Alpha_Value;

	public int ScriptNumber=1;
	public int CollisionCounterLimit;
	private int collisionCounter;
	public float call_to_fucntion_time = 3.0f;

	public GameObject check_component;
	public GameObject enable_jumper;

	public GameObject audio_sound;
	public GameObject audio_sound1;

	void Start ()
	{
		CollisionCounterLimit = check_component.GetComponentsInChildren<Collider2D>().Length;
		collisionCounter = 0;
	}

	void Update () 
	{
	}

	void OnTriggerEnter2D (Collider2D other) 
	{
		if(check_component != null && other.gameObject.transform.IsChildOf(check_component.transform))
		{
			if (Particles) 
			{
				Instantiate (Particles, gameObject.transform.position, Quaternion.identity);
			}

			if (Particles1) 
			{
				Instantiate (Particles1, gameObject.transform.position, Quaternion.identity);
			}

			enable_jumper.SetActive (true);
			audio_sound.GetComponent<AudioSource> ().Play ();
			audio_sound1.GetComponent<AudioSource> ().Play ();
			// Destroying the Collider2D component rather than its GameObject stops the same part
			// from triggering this again.
			Destroy (other);
			// Steps of 0.1 s up to 3 s schedule about 30 Process_Complete calls.
			for (float k = 0; k < 3; k += 0.1f) 
			{
				Invoke ("Process_Complete", k);
			}

			DorbeVan.ShowUnityAd ();
		}
	}

	void Process_Complete()
	{
		Instantiate (Coin_Score, GameObject.Find("car1").transform.position, Quaternion.identity);
	}
}
