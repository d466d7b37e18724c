using UnityEngine;

/// <summary>
/// On wiresBase, whose collider Scene_4 enables once the wire dialog has landed. The player drags
/// each wire (black, blue, green, red, yellow) to its own socket: wires and sockets are in that
/// order. A wire dropped anywhere else goes back. When all five are connected Scene_4's
/// wireDialogAction runs.
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]
public class WireDrag : MonoBehaviour {
	public GameObject[] wires;
	public GameObject[] sockets;
	private int held = -1;
	private Vector3 startPosition;

	void OnMouseDown()
	{
		Vector3 point = Pointer();
		for (int i = 0; i < wires.Length; i++)
		{
			if (!IsDone(i) && Contains(wires[i], point))
			{
				held = i;
				startPosition = wires[i].transform.position;
				SetFlags(i, true, false);
				return;
			}
		}
	}

	void OnMouseDrag()
	{
		if (held >= 0)
		{
			Vector3 point = Pointer();
			wires[held].transform.position = new Vector3(point.x, point.y, startPosition.z);
		}
	}

	void OnMouseUp()
	{
		if (held < 0)
		{
			return;
		}
		int wire = held;
		held = -1;
		if (Contains(sockets[wire], Pointer()))
		{
			wires[wire].transform.position = sockets[wire].transform.position;
			SetFlags(wire, false, true);
		}
		else
		{
			wires[wire].transform.position = startPosition;
			SetFlags(wire, false, false);
		}
		for (int i = 0; i < wires.Length; i++)
		{
			if (!IsDone(i))
			{
				return;
			}
		}
		GameObject.Find("Scene_4").GetComponent<Scene_4>().wireDialogAction();
	}

	Vector3 Pointer()
	{
		return Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
	}

	bool Contains(GameObject target, Vector3 point)
	{
		Bounds bounds = target.GetComponent<Renderer>().bounds;
		return point.x > bounds.min.x && point.x < bounds.max.x && point.y > bounds.min.y && point.y < bounds.max.y;
	}

	bool IsDone(int wire)
	{
		GameManager game = GameManager.Instance;
		switch (wire)
		{
			case 0: return game.isBlackWireDone;
			case 1: return game.isBlueWireDone;
			case 2: return game.isGreenwireDone;
			case 3: return game.isRedWireDone;
			default: return game.isYellowWireDone;
		}
	}

	void SetFlags(int wire, bool isHeld, bool isDone)
	{
		GameManager game = GameManager.Instance;
		switch (wire)
		{
			case 0: game.isBlackWire = isHeld; game.isBlackWireDone = isDone; break;
			case 1: game.isBlueWire = isHeld; game.isBlueWireDone = isDone; break;
			case 2: game.isGreenWire = isHeld; game.isGreenwireDone = isDone; break;
			case 3: game.isRedWire = isHeld; game.isRedWireDone = isDone; break;
			default: game.isYellowWire = isHeld; game.isYellowWireDone = isDone; break;
		}
	}
}
