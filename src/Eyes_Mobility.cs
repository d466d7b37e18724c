using UnityEngine;

public class Eyes_Mobility : MonoBehaviour
{
	public float maxStretch = 3.0f;
	public LineRenderer catapultLineFront;
	public LineRenderer catapultLineBack;
	public GameObject Boundary;
	private SpringJoint2D spring;
	private Transform catapult;
	private Ray leftProjectile;
	private Ray rayToMouse;
	private float maxStretchSqr;
	private float circleRadius;
	private bool clickedOn;
	private Vector2 prevVelocity;

	// Use this for initialization
	void Start ()
	{
		spring = GetComponent<SpringJoint2D> ();
		catapult = spring.connectedBody.transform;
		rayToMouse = new Ray (catapult.position, Vector3.zero);
		
		maxStretchSqr = maxStretch * maxStretch;
		CircleCollider2D circle = GetComponent<Collider2D> () as CircleCollider2D;//collider for path mobility
		circleRadius = circle.radius;
	}

	// Update is called once per frame
	void Update ()
	{
		// Any left click anywhere turns the spring off, if it is still there, and starts dragging,
		// and nothing ever sets clickedOn back to false. Read once a frame, so no click is missed.
		if (Input.GetMouseButtonDown (0)) {
			if (spring != null)
				spring.enabled = false;
			clickedOn = true;
		}
		if (spring != null) {

			// When the body slows down after release, the spring is removed and the earlier speed
			// is put back, so the object flies loose instead of being pulled back.
			if (!GetComponent<Rigidbody2D> ().isKinematic && prevVelocity.sqrMagnitude > GetComponent<Rigidbody2D> ().velocity.sqrMagnitude) {
				Destroy (spring);
				GetComponent<Rigidbody2D> ().velocity = prevVelocity;
			}
			// Speed is only sampled while the object is not held, so a drag does not change the
			// launch speed.
			if (!clickedOn) {
				prevVelocity = GetComponent<Rigidbody2D> ().velocity;
			}
		}
	}

	void FixedUpdate ()
	{
		if (clickedOn) {
			Dragging ();
		}
		if (Input.GetMouseButtonUp (0)) {

		}
		
	}

// Mobility of Eyes
	void Dragging ()
	{
		Debug.Log ("yes..............");
		Vector3 mouseWorldPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		
		Vector2 catapultToMouse = mouseWorldPos - catapult.position;
		// Compares squared lengths to avoid a square root; beyond maxStretch the point is clamped
		// onto the ray at that distance, e.g. 3 units with the default.
		if (catapultToMouse.sqrMagnitude > maxStretchSqr) {
			rayToMouse.direction = catapultToMouse;
			mouseWorldPos = rayToMouse.GetPoint (maxStretch);
		}
		mouseWorldPos.z = 0f;
		transform.position = mouseWorldPos;

	}
	
}
