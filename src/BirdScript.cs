/*
 * Makes the object jump on any key press. Update latches the press into flap unless isDead, and
 * FixedUpdate consumes it, zeroing vertical velocity before adding upForce so each jump starts
 * alike.
 */
using UnityEngine;


public class BirdScript : MonoBehaviour {
	public JointMotor2D truckMoter ;
	public WheelJoint2D tire1;
	public WheelJoint2D tire2;
	public float upForce;
	public float forwardSpeed;
	public bool isDead;
	private Animator anim;

	private bool flap;
	private bool carRace = false;
	public bool stop = false;
	public GameObject Coin_Score;

	public GameObject check_component;
	// Use this for initialization
	void Awake () {
		Debug.Log ("Awake.....................");

	}
	void Start () {
		Debug.Log ("Start.....................");

	}

	// Update is called once per frame
	void Update () {
		if (isDead) {
			return;
		}
		// anyKeyDown holds for a single frame only, so it is read here rather than in FixedUpdate.
		if (Input.anyKeyDown) {
			flap = true;
		}
	}

	void FixedUpdate(){
		if (flap) {
			flap = false;			
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (GetComponent<Rigidbody2D> ().velocity.x, 0);
			GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0, upForce));
		}

	}

	void OnCollisionEnter2D(Collision2D other){

	}
}
