/*
 * Adds a tk2dButton to this object when none is present and sets it up so that pressing it opens
 * the address held in sceneNumber.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextBack_Buttons2 : MonoBehaviour {
	public string sceneNumber = "https://play.google.com/store/search?q=examplestudio&c=apps&hl=en";

	void Start () {
		if (!GetComponent<tk2dButton> ()) {
			gameObject.AddComponent<tk2dButton> ();
		}
		GetComponent<tk2dButton> ().viewCamera = Camera.main;
		GetComponent<tk2dButton> ().targetObject = gameObject;
		// The button calls its target by this method name, so renaming Press_Button breaks the
		// link.
		GetComponent<tk2dButton> ().ActionDown = "Press_Button";
	}

	public void Press_Button(){
		Application.OpenURL (sceneNumber);
	}

	void Next_Scene(){
	}
}
