using UnityEngine;

/// <summary>
/// The petrol nozzle "nul". Dragged like Drag2; dropped over fixed_position (set by
/// Petrol_Pump_Scene for the chosen car) it stays there and starts the pump, dropped anywhere else
/// it goes back.
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]
public class Drag22 : MonoBehaviour {
	public GameObject fixed_position;
	private Vector3 offset;
	private Vector3 setPosOnUP;

	void OnMouseDown()
	{
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		setPosOnUP = gameObject.transform.position;
	}

	void OnMouseDrag()
	{
		gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0)) + offset;
	}

	void OnMouseUp()
	{
		// The nozzle is on the spot when the spot lies within the nozzle's sprite.
		Bounds nozzle = GetComponent<Renderer>().bounds;
		Vector3 spot = fixed_position.transform.position;
		if (spot.x > nozzle.min.x && spot.x < nozzle.max.x && spot.y > nozzle.min.y && spot.y < nozzle.max.y)
		{
			gameObject.transform.position = spot;
			GameObject.Find("Petrol_Pump_Scene").GetComponent<Petrol_Pump_Scene>().Pump();
			// Fuelled once: the nozzle can no longer be picked up.
			Destroy(this);
		}
		else
		{
			gameObject.transform.position = setPosOnUP;
		}
	}
}
