/*
 * Lets the player drag an object with the mouse and snaps it back to its start point on release,
 * raising its Down, Move and Up events after its own handling. In level 2, the object named tool3
 * spawns indication markers that last three seconds when picked up. The object named tool2 calls
 * Scene_33.Tool2 while it is inside Rects[0].
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider2D))]
public class Drag2 : MonoBehaviour {
	private Vector3 screenPoint;
	private Vector3 offset;
		

	/// <summary>
	/// Static, so all Drag2 instances share one start point; stored as a Vector2, it drops z, so a
	/// release puts the object at z 0.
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

		// Keeps the grab point under the cursor rather than jumping the object's origin to it.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,screenPoint.z));

		setPosOnUP = gameObject.transform.position;
		GetComponent<AudioSource>().Play();

		if(Application.loadedLevel == 2 && gameObject.name == "tool3"){
			
			for(int i=0;i<Indication.Length;i++)
			{
				GameObject indication = Instantiate(Indication[i], IndicationPosition[i].transform.position, Quaternion.identity);
				Destroy(indication,3.0f);
				
			}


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


		if(Application.loadedLevel == 2 && gameObject.name =="tool2"){
			if(cursorPosition.x > Rects[0].GetComponent<Renderer>().bounds.min.x)
			{
				if(cursorPosition.x < Rects[0].GetComponent<Renderer>().bounds.max.x)
				{
					if(cursorPosition.y > Rects[0].GetComponent<Renderer>().bounds.min.y)
					{
						if(cursorPosition.y < Rects[0].GetComponent<Renderer>().bounds.max.y)
						{

							GameObject.Find ("3rd_Scene").GetComponent<Scene_33>().Tool2();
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
		gameObject.transform.position = setPosOnUP;

		if(ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}
}
