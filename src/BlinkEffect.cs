/*
 * Blinks a tk2d sprite forever by switching it between transparent and opaque white, holding each
 * state for a random wait of 0 to 1 second.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour
{
	private float time;
	// Use this for initialization
	void Start () {
		StartCoroutine (blinkEffect ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator blinkEffect()
	{
		gameObject.GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0);
		time=Random.Range(0f,1f);
		yield return new WaitForSeconds(time);
		gameObject.GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1);
		time = Random.Range (0f, 1f);
		yield return new WaitForSeconds(time);
		// Each cycle starts a fresh coroutine, so blinking lasts as long as the object stays
		// active.
		StartCoroutine(blinkEffect());
	}
}
