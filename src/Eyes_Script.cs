/*
 * Blinks by alternating two sprites. After open seconds the parent sprite shows and its first
 * child hides; after close seconds they swap back.
 */
using UnityEngine;
using System.Collections;

public class Eyes_Script : MonoBehaviour
{
	public float open = 0.5f;
	public float close = 1.5f;
	void Start ()
	{
		StartCoroutine (Eye ());
	}

	IEnumerator Eye ()
	{
		yield return new WaitForSeconds (open);
		gameObject.GetComponent<SpriteRenderer> ().color = new Vector4 (255f, 255f, 255f, 1);
		gameObject.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = new Vector4 (255f, 255f, 255f, 0);

		yield return new WaitForSeconds (close);
		gameObject.GetComponent<SpriteRenderer> ().color = new Vector4 (255f, 255f, 255f, 0);
		gameObject.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = new Vector4 (255f, 255f, 255f, 1);

		// Starting a new coroutine here repeats the open and close cycle endlessly.
		StartCoroutine (Eye ());
	}
}
