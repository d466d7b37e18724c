using UnityEngine;

public class TireDust : MonoBehaviour
{
	public GameObject Particles;
	private int tireDustCounter;

	// Use this for initialization
	void Start ()
	{
		tireDustCounter=0;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	// Do Something When Collide With Other GameObject
	void OnTriggerEnter2D (Collider2D other)
	{
		tireDustCounter++;
		iTween.ColorTo (other.gameObject, iTween.Hash ("a", 0f, "time", 2f, "delay", 0f, "oncomplete", "not", "oncompletetarget", gameObject));
		// Destroys only the touched collider, so the same dirt spot cannot fire this trigger a
		// second time.
		Destroy (other);
		// Particles are placed at the touched object's position; the Transform is still reachable
		// because only the collider was destroyed just above.
		GameObject particles = Instantiate (Particles, other.gameObject.transform.position, Quaternion.identity);
		particles.GetComponent<Renderer>().sortingOrder = 100;

		if (tireDustCounter == 3) {
			GameObject.Find ("3rd_Scene").SendMessage ("Tool3");
		}
	}

	void DestoryFunction ()
	{
		Destroy (gameObject.GetComponent<Drag> ());
	}
}
