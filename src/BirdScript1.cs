/*
 * Drives a car through a shared motor on its two wheel joints. While stop is true, which
 * Accelartor sets on mouse press, Update lowers motorSpeed by forwardSpeed per second and marks
 * carRace. Once stop is cleared, speed climbs back toward zero at the same rate and both motors
 * are switched off. Triggers under check_component spawn Coin_Score, and StopTheCar pins the car
 * with zero speed and a frozen X position.
 */
using UnityEngine;


public class BirdScript1 : MonoBehaviour {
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
		if (stop) {
			tire1.useMotor = true;
			// JointMotor2D is a struct, so edits to truckMoter take effect only when copied back
			// into each joint's motor.
			truckMoter.motorSpeed -= forwardSpeed * Time.deltaTime;
			truckMoter.maxMotorTorque = 10000f;
			tire1.motor = truckMoter;
			tire2.motor = truckMoter;
			carRace = true;
			tire1.useMotor = true;
			tire2.useMotor = true;

		}
		if (truckMoter.motorSpeed < 0 && !stop  && carRace) {
			// With forwardSpeed 100 and a 2 second hold, speed is -200 and returns to zero about 2
			// seconds after release.
			truckMoter.motorSpeed += Time.deltaTime * forwardSpeed;
			tire1.motor = truckMoter;
			tire2.motor = truckMoter;
			if (truckMoter.motorSpeed >= 0) {
				tire1.useMotor = false;
				tire2.useMotor = false;
				Debug.Log (tire1.useMotor);
				carRace = false;
			}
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


	void OnTriggerEnter2D (Collider2D other){

		if (check_component && other.gameObject.transform.IsChildOf(check_component.transform)) //checks collision with only special location 
		{
			Instantiate (Coin_Score, other.gameObject.transform.position, Quaternion.identity);
		

		}
			
	
	}
	void coin_speed(){
		Instantiate (Coin_Score,  GameObject.Find("car1").transform.position, Quaternion.identity);
	}
	void StopTheCar(){
		tire1.useMotor = true;
		truckMoter.motorSpeed = 0;
		truckMoter.maxMotorTorque = 100000f;
		tire1.motor = truckMoter;
		tire2.motor = truckMoter;
		carRace = true;
		tire1.useMotor = true;
		tire2.useMotor = true;
		GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.FreezePositionX;
	}



}
