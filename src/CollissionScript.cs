/*
 * Counts trigger hits from children of check_component. Each hit fades that child toward
 * Alpha_Value, can spawn particles, and removes the child's collider. When the count reaches the
 * number of child colliders, Process_Complete runs after call_to_fucntion_time seconds.
 * ScriptNumber then picks the outcome: case 0 gives a reward, and cases 1 to 4 remove a drag
 * component and may start another tool step.
 */
using UnityEngine;

public class CollissionScript : MonoBehaviour
{
	public int ScriptNumber = 1;
	public GameObject OtherGameObject;
	public GameObject Particles;
	public GameObject Particles1;
	public GameObject Coin_Score;
	public float itween_time = 2;
	public float Alpha_Value;
	public float itween_delay;
	public float call_to_fucntion_time = 3;
	public int CollisionCounterLimit;
	private int collisionCounter;
	public GameObject check_component;
	public GameObject remove_drag;

	// Use this for initialization
	void Start ()
	{
		// The limit comes from colliders found at start. GetComponentsInChildren also includes a
		// collider on check_component itself and skips inactive children by default.
		CollisionCounterLimit = check_component.GetComponentsInChildren<Collider2D> ().Length;
		collisionCounter = 0;
	}

	// Update is called once per frame
	void Update ()
	{
	}

	// Do Something When Collide With Other GameObject
	void OnTriggerEnter2D (Collider2D other)
	{
		if (check_component)
		if ((other.gameObject.transform.IsChildOf(check_component.transform))) {




				iTween.ColorTo (other.gameObject, iTween.Hash ("a", Alpha_Value, "time", itween_time, "delay", itween_delay, "oncomplete", "not", "oncompletetarget", gameObject));
			if (Particles) {

					GameObject particles = Instantiate (Particles, other.gameObject.transform.position, Quaternion.identity);
				particles.GetComponent<Renderer> ().sortingOrder = 100;

			}


			// Removing the child's collider stops it from triggering again, so each child adds to
			// the counter at most once.
			Destroy (other.gameObject.GetComponent<Collider2D> ());
			collisionCounter++;
			// The check uses equality, so completion is scheduled only once. For example, with 5
			// colliders it fires on the fifth hit.
			if (collisionCounter == CollisionCounterLimit) {
				Invoke ("Process_Complete", call_to_fucntion_time);
			}
		}
		Debug.Log (collisionCounter);
	}

	// Invoke Process Complete Method
	void Process_Complete ()
	{
		switch(ScriptNumber)
		{
		case 0:
			if (Particles1) {
				GameObject burstParticles = Instantiate (Particles1, gameObject.transform.position, Quaternion.identity);
				burstParticles.GetComponent<Renderer>().sortingOrder = 100;
			}

			// The reward is given when green_Img3 is still below 1 or the saved green_image3_2f
			// flag is 0. The flag is then set to 22, and both values are saved.
			if (GameManager.Instance.green_Img3 < 1 || PlayerPrefs.GetInt("green_image3_2f") == 0) {
				GameManager.Instance.green_image3_2f =22;
				Instantiate (Coin_Score, GameObject.Find ("car1").transform.position, Quaternion.identity);
				if (GameManager.Instance.green_Img3 < 1) {
					// Each reward adds 0.2, so 0.4 becomes 0.6, and growth stops once the value
					// reaches 1.
					GameManager.Instance.green_Img3 += 0.2f;
				}

				PlayerPrefs.SetFloat ("green_image3", GameManager.Instance.green_Img3);
				PlayerPrefs.SetInt ("green_image3_2f", GameManager.Instance.green_image3_2f);
			}
			break;

		case 1:
			// Cases 1 to 4 remove the drag component so the tool can no longer be moved. All but
			// case 4 then tell OtherGameObject to start its next tool.
			Destroy (gameObject.GetComponent<Drag> ());
			OtherGameObject.SendMessage ("Tool4");
			break;
			
		case 2:
			Destroy (gameObject.GetComponent<Drag4> ());
			OtherGameObject.GetComponent<Scene_4> ().Tool1 ();
			break;
			
		case 3:
			Destroy (gameObject.GetComponent<Drag> ());
			OtherGameObject.GetComponent<Third_Scene> ().Tool22 ();
			break;
		case 4:
			Destroy (gameObject.GetComponent<Drag> ());
			break;
		default:
			Debug.Log ("Script Number is out Of Range............");
			break;
		}
	}
}
