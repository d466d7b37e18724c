using UnityEngine;

public class Cross_Button : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The check adds Scale_0 to the parent only once, so copies never stack.
	/// </summary>
	void Cross()
	{

		if(!gameObject.transform.parent.GetComponent<Scale_0>())
		gameObject.transform.parent.gameObject.AddComponent<Scale_0>();

	}

}
