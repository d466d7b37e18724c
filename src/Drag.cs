/*
 * Lets the player drag an object with the mouse and puts it back where the drag began on release.
 * Objects named tool2, tool3 and tool4 start effects, sounds or animations on press and stop them
 * on release. While tool2 is dragged inside the first Rects bounds, it calls Tool2 on the
 * Third_Scene of the 3rd_Scene object. Each mouse phase ends by raising its matching event.
 */
using UnityEngine;
using System;

// Make Sure That Objects Have BoxCollider Components
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
	// Move With the Mouse
	// 3D Vectors
	
	private Vector3 screenPoint;
	private Vector3 offset;
	
	public GameObject Particles3;
	public GameObject[] Indication;
	public GameObject[] IndicationPosition;
	public GameObject[] Rects;
	
	/// <summary>
	/// This field is static, so every Drag instance shares it and it holds the start position of
	/// the most recent press.
	/// </summary>
	public static Vector2 setPosOnUP;
	
	/// <summary>
	/// These events are raised at the end of OnMouseDown, OnMouseDrag and OnMouseUp respectively,
	/// after the tool-specific handling.
	/// </summary>
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	
	void OnMouseDown ()
	{
		// Keeps the gap between the object and the cursor's world point, so the object does not
		// snap its centre onto the cursor while dragging.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		setPosOnUP=gameObject.transform.position;
		if (gameObject.name=="tool2")
		{
			GameObject particles = Instantiate (Particles3, gameObject.transform.position, Quaternion.identity);
			particles.GetComponent<Renderer>().sortingOrder = 100;


			GameObject.Find("soup_sound").GetComponent<AudioSource>().Play();
			// Spins tool2 by 720 degrees every 10 seconds in a loop until OnMouseUp stops its
			// tweens.
			iTween.RotateBy (gameObject, iTween.Hash ("z",720f, "time",10f, "looptype", iTween.LoopType.loop));
			GameObject.Find("tool_particles1").GetComponent<ParticleSystem>().Play();



		}



		if (gameObject.name=="tool3"){

			GameObject particles = Instantiate (Particles3, gameObject.transform.position, Quaternion.identity);

				particles.GetComponent<Renderer>().sortingOrder = 100;
			// Indication and IndicationPosition are paired by index, so IndicationPosition needs
			// at least as many entries. Each spawned hint is destroyed after 3 seconds.
			for(int i=0;i<Indication.Length;i++){
				GameObject indication=Instantiate (Indication [i], IndicationPosition [i].transform.position, Quaternion.identity);
				Destroy (indication, 3f);
			}
			gameObject.GetComponent<tk2dSpriteAnimator> ().Play ();
		}

		if (gameObject.name=="tool4"){

			GameObject particles = Instantiate (Particles3, gameObject.transform.position, Quaternion.identity);

				particles.GetComponent<Renderer>().sortingOrder = 100;
			GameObject.Find("cloth_sound").GetComponent<AudioSource>().Play();
		}

		if(Application.loadedLevel==3)
		{
		}
		if(Application.loadedLevel==4)
		{
		}
	
		
		// Inovke Call Back Methods
		if (ActionDownEvent != null) {
			ActionDownEvent.Invoke ();
		}

	}
	
	void OnMouseDrag ()
	{
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		gameObject.transform.position = curPosition;
		if (gameObject.name == "tool2") {
			// These nested checks require the cursor point to be strictly inside Rects[0]'s
			// renderer bounds on x and y. Tool2 is then called on every drag frame that stays
			// inside.
			if (curPosition.x > Rects [0].GetComponent<Renderer> ().bounds.min.x) {
				if (curPosition.x < Rects [0].GetComponent<Renderer> ().bounds.max.x) {
					if (curPosition.y > Rects [0].GetComponent<Renderer> ().bounds.min.y) {
						if (curPosition.y < Rects [0].GetComponent<Renderer> ().bounds.max.y) {
							GameObject.Find ("3rd_Scene").GetComponent<Third_Scene> ().Tool2 ();
						}
					}
				}
			}
		}

		if(Application.loadedLevel==3)
		{
		}
		if(Application.loadedLevel==4)
		{
		}

		
		// Inovke Call Back Methods
		if (ActionMoveEvent != null) {
			ActionMoveEvent.Invoke ();
		}

	}
	
	void OnMouseUp ()
	{
		Cursor.visible = true;
		// Whatever the release point, the object returns to the position saved on press.
		gameObject.transform.position = setPosOnUP;


		if(gameObject.name=="tool2"){

			// Stops every iTween on the object, including the looping spin started on press.
			iTween.Stop(gameObject);
			GameObject.Find("soup_sound").GetComponent<AudioSource>().Stop();
		}



		if (gameObject.name=="tool3"){

			gameObject.GetComponent<tk2dSpriteAnimator> ().Stop ();
		}


		if (gameObject.name=="tool4"){

			GameObject.Find("cloth_sound").GetComponent<AudioSource>().Stop();
		}
		if(Application.loadedLevel==3)
		{
		}
		if(Application.loadedLevel==4)
		{

		}

		
		// Inovke Call Back Methods
		if (ActionUpEvent != null) {
			ActionUpEvent.Invoke ();
		}
	}
}
