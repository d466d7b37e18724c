/*
 * Runs a staged intro in which four buttons, Arrays[2] to Arrays[5], bounce into place one after
 * another and are then unlocked in sequence. Awake records each element's starting spot as a
 * spawned tempObjectUse clone, which later tweens use as targets. Pressing each button spins it
 * and slides a matching tool (Arrays[6] to Arrays[9]) into place, and that tween's completion
 * enables the next button. After the fourth tool lands, Arrays[0] returns from its off-screen
 * start. Next and back load the adjacent build index two seconds after a particle burst.
 */
using UnityEngine;

public class Forth_Scene : MonoBehaviour 
	{
	public GameObject Particles1,Particles2,Particles3,Particles4;
	public GameObject[] Arrays;
	public GameObject[] ImageArray;
	public GameObject[] LeftRighUpDown;
	
	/// <summary>
	/// Clones placed at each Arrays element's position as of Awake, before Start moves anything.
	/// Arrays must hold at least ten entries for the indices used below.
	/// </summary>
	private GameObject[] ArrayPosition;
	/// <summary>
	/// Index of the Arrays element where the next arrival particle spawns; it counts up from 2 in
	/// Buttons_Coming_Ending.
	/// </summary>
	private int imgNumber = 2;

	public GameObject tempObjectUse;

	void Awake()
	{
		ArrayPosition = new GameObject[Arrays.Length];

		for ( int i = 0; i < Arrays.Length; i++) 
		{
			ArrayPosition[i] = Instantiate(tempObjectUse,Arrays[i].transform.position,Quaternion.identity);
		}


		for ( int i = 2; i < 6; i++) 
		{
			// All four buttons start disabled. Buttons_Coming_Ending re-enables the first, and
			// each ToolN enables the next.
			Arrays[i].GetComponent<tk2dButton>().enabled = false;
		}
		imgNumber = 2;
	}

	void Start() 
	{

		// GameManager.Instance.imageNumber must be a valid index into ImageArray.
		ImageArray [GameManager.Instance.imageNumber].SetActive (true);

		LeftRighUpDown [0].transform.position = new Vector3 (-10, 0, 0);
		LeftRighUpDown [1].transform.position = new Vector3 (10, 0, 0);
		LeftRighUpDown [2].transform.position = new Vector3 (0, 10, 0);
		LeftRighUpDown [3].transform.position = new Vector3 (0, -10, 0);



		// Pushes Arrays[0] to x = 10, keeping its y; Complete_Scene later tweens it back to the
		// spot saved in Awake.
		Arrays[0].transform.position = new Vector3(10,Arrays[0].transform.position.y,0);


		Buttons_Coming ();
	}

	void Buttons_Coming ()
	{
		for(int i=2;i<6;i++)
		{
			// The delay i-2 staggers the starts at 0, 1, 2 and 3 seconds, and each tween calls
			// Buttons_Coming_Ending when it lands.
			iTween.MoveTo (Arrays [i], iTween.Hash ("Position", ArrayPosition[i].transform.position, "time", 2f,
			                                         "delay", i-2f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "Buttons_Coming_Ending", "oncompletetarget", this.gameObject));
		}
	}

	void Buttons_Coming_Ending()
	{
		GameObject particle = Instantiate (Particles3, Arrays [imgNumber].transform.position, Quaternion.identity);
		particle.GetComponent<Renderer> ().sortingOrder = 100;
		imgNumber++;

		// imgNumber goes from 2 to 3, 4 and 5 over the first three landings, so Arrays[2] becomes
		// clickable when the third button lands. The fourth landing raises imgNumber to 6 with no
		// further effect.
		if(imgNumber == 5)
		{
			Arrays [2].GetComponent<tk2dButton> ().enabled = true;
		}
	}
	
	void Button1()
	{
		Arrays [2].AddComponent<Rotation1> ();
		GameObject particle = Instantiate (Particles2, Arrays [2].transform.position, Quaternion.identity);
		particle.GetComponent<Renderer> ().sortingOrder = 100;

		// Disabling its own button blocks a second press while the tool slides in; Tool1 then
		// enables Arrays[3].
		Arrays [2].GetComponent<tk2dButton> ().enabled = false;

		iTween.MoveTo (Arrays [6], iTween.Hash ("Position", ArrayPosition[6].transform.position, "time", 2f,
		                                        "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "Tool1", "oncompletetarget", this.gameObject));
	}
	void Button2()
	{
		Arrays [3].AddComponent<Rotation1> ();
		GameObject particle = Instantiate (Particles2, Arrays [3].transform.position, Quaternion.identity);
		particle.GetComponent<Renderer> ().sortingOrder = 100;
		
		Arrays [3].GetComponent<tk2dButton> ().enabled = false;
		
		iTween.MoveTo (Arrays [7], iTween.Hash ("Position", ArrayPosition[7].transform.position, "time", 2f,
		                                        "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "Tool2", "oncompletetarget", this.gameObject));
	}
	
	void Button3()
	{
		Arrays [4].AddComponent<Rotation1> ();
		GameObject particle = Instantiate (Particles2, Arrays [4].transform.position, Quaternion.identity);
		particle.GetComponent<Renderer> ().sortingOrder = 100;
		
		Arrays [4].GetComponent<tk2dButton> ().enabled = false;
		
		iTween.MoveTo (Arrays [8], iTween.Hash ("Position", ArrayPosition[8].transform.position, "time", 2f,
		                                        "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "Tool3", "oncompletetarget", this.gameObject));
	}

	void Button4()
	{
		Arrays [5].AddComponent<Rotation1> ();
		GameObject particle = Instantiate (Particles2, Arrays [5].transform.position, Quaternion.identity);
		particle.GetComponent<Renderer> ().sortingOrder = 100;
		
		Arrays [5].GetComponent<tk2dButton> ().enabled = false;
		
		iTween.MoveTo (Arrays [9], iTween.Hash ("Position", ArrayPosition[9].transform.position, "time", 2f,
		                                        "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "Tool4", "oncompletetarget", this.gameObject));
	}


	void Tool1()
	{
		Arrays [3].GetComponent<tk2dButton> ().enabled = true;
	}

	void Tool2()
	{
		Arrays [4].GetComponent<tk2dButton> ().enabled = true;
	}

	void Tool3()
	{
		Arrays [5].GetComponent<tk2dButton> ().enabled = true;
	}

	/// <summary>
	/// Arrays[9] has landed, which ends the chain and brings Arrays[0] back.
	/// </summary>
	void Tool4()
	{
		Complete_Scene ();
	}
	
	/// <summary>
	/// Needs scene objects named tire1 to tire4 and adds a Rotation1 to each.
	/// </summary>
	void ImageEffects()
	{
		GameObject.Find ("tire1").AddComponent<Rotation1> ();
		GameObject.Find ("tire2").AddComponent<Rotation1> ();
		GameObject.Find ("tire3").AddComponent<Rotation1> ();
		GameObject.Find ("tire4").AddComponent<Rotation1> ();
	}
	
	void Complete_Scene()
	{
		iTween.MoveTo (Arrays [0], iTween.Hash ("Position", ArrayPosition[0].transform.position, "time", 1f,
		                                         "delay", 0f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "Complete_Scene1", "oncompletetarget", this.gameObject));
	}
	
	void Complete_Scene1()
	{
		GameObject particle = Instantiate (Particles3, ArrayPosition[0].transform.position, Quaternion.identity);
		particle.GetComponent<Renderer>().sortingOrder = 100;
	}

	void Button_Next()
	{
		GameObject particle = Instantiate (Particles2, Arrays [0].transform.position, Quaternion.identity);
		particle.GetComponent<Renderer>().sortingOrder = 100;
		Invoke ("Next_Scene", 2);
	}

	void Next_Scene()
	{
		// Loads the build index after the current one; Back_Scene loads the one before.
		Application.LoadLevel(Application.loadedLevel+1);
	}

	void Button_Back()
	{
		GameObject particle = Instantiate (Particles2, Arrays [1].transform.position, Quaternion.identity);
		particle.GetComponent<Renderer>().sortingOrder = 100;
		Invoke ("Back_Scene", 2);
	}
	
	void Back_Scene()
	{
		Application.LoadLevel(Application.loadedLevel-1);
	}
	

}
