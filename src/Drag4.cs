/*
 * Drag handler for tools that drive the Scene_4 component on the object named Scene_4. Pressing
 * starts particles, sounds or an animation chosen by the object's name. Dragging the tool over the
 * object named Rect1 triggers that tool's Scene_4 step, and releasing snaps the tool back and
 * stops its effects. Press, drag and release each end by raising ActionDownEvent, ActionMoveEvent
 * and ActionUpEvent.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider2D))]
public class Drag4 : MonoBehaviour {
	public	GameObject	Particles1;
	public	GameObject	Particles2;
	public	GameObject	Particles3;
	public	GameObject	Particles4;
	private Vector3 screenPoint;
	private Vector3 offset;

	/// <summary>
	/// Shared by every Drag4 instance; stored as a Vector2, so a released tool returns with z 0.
	/// </summary>
	public	static Vector2 setPosOnUP;

	public GameObject[] Indication;
	public GameObject[] IndicationPosition;
	public GameObject[] Rects;


	public event Action ActionDownEvent;	
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;

	void OnMouseDown()
	{
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,screenPoint.z));

		setPosOnUP = gameObject.transform.position;

		if(gameObject.name=="tool1"){
			
			// Each named tool gets a burst of Particles3 at its position, lifted to sorting order
			// 100 to draw over lower orders; the prefab's root needs a Renderer.
			GameObject particles = Instantiate(Particles3, gameObject.transform.position, Quaternion.identity);
			particles.GetComponent<Renderer>().sortingOrder = 100;
			GameObject.Find ("tool1_sound").GetComponent<AudioSource>().Play();
			gameObject.GetComponent<tk2dSpriteAnimator>().Play();
		}

		if(gameObject.name=="tool2"){
			GameObject particles = Instantiate(Particles3, gameObject.transform.position, Quaternion.identity);
			particles.GetComponent<Renderer>().sortingOrder = 100;

			GameObject.Find ("tool2_sound").GetComponent<AudioSource>().Play();
			GameObject.Find ("dust_gun_particles").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 100;
			GameObject.Find ("dust_gun_particles").GetComponent<ParticleSystem>().Play();
		}

		if(gameObject.name=="oil_bottle"){
			GameObject particles = Instantiate(Particles3, gameObject.transform.position, Quaternion.identity);
			particles.GetComponent<Renderer>().sortingOrder = 100;

		}

		if(gameObject.name=="tool4"){
			GameObject particles = Instantiate(Particles3, gameObject.transform.position, Quaternion.identity);
			particles.GetComponent<Renderer>().sortingOrder = 100;
			
			// tool4 reuses tool2's sound but plays its own dust_gun_particles1 emitter.
			GameObject.Find ("tool2_sound").GetComponent<AudioSource>().Play();
			GameObject.Find ("dust_gun_particles1").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 100;
			GameObject.Find ("dust_gun_particles1").GetComponent<ParticleSystem>().Play();
		}



		if(ActionDownEvent != null)
		{
			ActionDownEvent();
		}
	}
	
	void OnMouseDrag()
	{
		Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y,screenPoint.z);
		Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;
		gameObject.transform.position = cursorPosition;

		// cursorPosition already includes the grab offset, so the tool's new position is what must
		// fall strictly inside Rect1's renderer bounds, in x and y only. Scene_4.Tool2 is called
		// on every drag frame while the tool stays inside.
		if(gameObject.name=="tool2"){
			if(cursorPosition.x > GameObject.Find("Rect1").GetComponent<Renderer>().bounds.min.x)
			{
				if(cursorPosition.x < GameObject.Find("Rect1").GetComponent<Renderer>().bounds.max.x)
				{
					if(cursorPosition.y > GameObject.Find("Rect1").GetComponent<Renderer>().bounds.min.y)
					{
						if(cursorPosition.y < GameObject.Find("Rect1").GetComponent<Renderer>().bounds.max.y)
						{
							GameObject.Find ("Scene_4").GetComponent<Scene_4>().Tool2();
						}
					}
				}

			}
		}
		if(gameObject.name=="oil_bottle"){
			if(cursorPosition.x > GameObject.Find("Rect1").GetComponent<Renderer>().bounds.min.x)
			{
				if(cursorPosition.x < GameObject.Find("Rect1").GetComponent<Renderer>().bounds.max.x)
				{
					if(cursorPosition.y > GameObject.Find("Rect1").GetComponent<Renderer>().bounds.min.y)
					{
						if(cursorPosition.y < GameObject.Find("Rect1").GetComponent<Renderer>().bounds.max.y)
						{
							gameObject.transform.localPosition = GameObject.Find("oil_bottle_position").transform.position;
							gameObject.transform.rotation= GameObject.Find("oil_bottle_position").transform.rotation;
							// Removing this component ends dragging for the bottle, so it is
							// placed and Tool2222 runs once. Unity destroys the component after
							// the frame, so the rest of this call still raises ActionMoveEvent,
							// while the later OnMouseUp no longer runs and the bottle stays
							// placed.
							Destroy(gameObject.GetComponent<Drag4>());
							GameObject.Find ("Scene_4").GetComponent<Scene_4>().Tool2222();
						}
					}
				}
				
			}
		}
		if(gameObject.name=="tool4"){
			if(cursorPosition.x > GameObject.Find("Rect1").GetComponent<Renderer>().bounds.min.x)
			{
				if(cursorPosition.x < GameObject.Find("Rect1").GetComponent<Renderer>().bounds.max.x)
				{
					if(cursorPosition.y > GameObject.Find("Rect1").GetComponent<Renderer>().bounds.min.y)
					{
						if(cursorPosition.y < GameObject.Find("Rect1").GetComponent<Renderer>().bounds.max.y)
						{
							// Like tool2's step, Tool4 repeats on every frame while tool4 is
							// inside Rect1.
							GameObject.Find ("Scene_4").GetComponent<Scene_4>().Tool4();
						}
					}
				}
				
			}
		}




		if(ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
	}
	
	void OnMouseUp()
	{
		Cursor.visible = true;
		// Every tool snaps back before its name-specific cleanup runs.
		gameObject.transform.position = setPosOnUP;
		if(gameObject.name=="tool1"){
			GameObject.Find ("tool1_sound").GetComponent<AudioSource>().Stop();
			gameObject.GetComponent<tk2dSpriteAnimator>().Stop();
		}
		if(gameObject.name=="tool2"){
			// Stops any iTween running on tool2, along with its sound and dust particles.
			iTween.Stop(gameObject);
			GameObject.Find ("tool2_sound").GetComponent<AudioSource>().Stop();
			GameObject.Find ("dust_gun_particles").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 100;
			GameObject.Find ("dust_gun_particles").GetComponent<ParticleSystem>().Stop();
		}
		if(gameObject.name=="tool4"){
			GameObject.Find ("tool2_sound").GetComponent<AudioSource>().Stop();
			GameObject.Find ("dust_gun_particles1").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 100;
			GameObject.Find ("dust_gun_particles1").GetComponent<ParticleSystem>().Stop();
		}
		
		if(ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}
}
