/*
 * Wires a tk2dButton on this object to call Press_Button on press down. Press_Button spawns the
 * optional particles and, after press_Delay seconds, stores stop_Number in GameManager and loads
 * scene sceneNumber.
 */
using UnityEngine;

public class NextBack_Buttons : MonoBehaviour {

	// Use this for initialization
    public GameObject Particles;
    public float press_Delay;
    public int sceneNumber = 1;
    public int stop_Number;
	void Start () 
    {
        if (!GetComponent<tk2dButton>())
        {
            gameObject.AddComponent<tk2dButton>();
        }
        GetComponent<tk2dButton>().viewCamera = Camera.main;
        GetComponent<tk2dButton>().targetObject = gameObject;
        GetComponent<tk2dButton>().ActionDown = "Press_Button";
	}

    public void Press_Button()
    {
        if (Particles)
        {
            Instantiate(Particles, gameObject.transform.position, Quaternion.identity);
        }
        Invoke("Next_Scene", press_Delay);
       
    }
    private void Next_Scene()
    {
        // This is set before LoadLevel, so the value is already in GameManager when the new scene
        // starts.
        GameManager.Instance.stop_Number = stop_Number;
        Application.LoadLevel(sceneNumber);
    }
}
