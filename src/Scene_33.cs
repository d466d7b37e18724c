/*
 * Runs a scripted cleaning sequence in which four buttons in Arrays[2..5] unlock one after
 * another, and each leads to a chain of iTween callbacks. Awake records every Arrays element's
 * starting position as an instantiated marker in ArrayPosition. Later tweens send objects back to
 * those markers or out to the waterPosition objects. Each step runs only after the previous
 * tween's oncomplete fires, and each step ends by enabling the next tk2dButton. The last step
 * slides Arrays[0] back into view, and Button_Next or Button_Back then loads the neighbouring
 * scene by build index.
 */
using UnityEngine;
using tk2dRuntime.TileMap;

public class Scene_33 : MonoBehaviour {

	public GameObject Particles1, Particles2, Particles3, Particles4;
	public GameObject[] Arrays,ImageArray,LeftRighUpDown;
	/// <summary>
	/// Parallel to Arrays by index; each entry is a clone of tempObjectUse left at the position its
	/// Arrays element had at Awake, so that spot stays known after the element is moved.
	/// </summary>
	private GameObject[] ArrayPosition;
	public GameObject tempObjectUse;
	/// <summary>
	/// Index into Arrays for the next intro particle burst; it counts up from 2 as each intro tween
	/// finishes.
	/// </summary>
	private int imgNumber=2;

	void Awake () {
		ArrayPosition=new GameObject[Arrays.Length];
		for (int i=0; i<Arrays.Length; i++) {
			// This must run in Awake, before Start moves Arrays[0] and Arrays[10..13], or the
			// markers would record the moved positions instead of the home ones.
			ArrayPosition[i]=Instantiate(tempObjectUse,Arrays[i].transform.position,Quaternion.identity);
		}
		// Bubbles start fully transparent; Tool2 raises this alpha step by step, and Tool2222
		// fades it back to 0.
		GameObject.Find ("bubbles").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		imgNumber = 2;
	}
	void Start () {
		// Places the four LeftRighUpDown objects 10 units left, right, up and down of the origin.
		LeftRighUpDown [0].transform.position = new Vector3(-10, 0, 0);
		LeftRighUpDown [1].transform.position = new Vector3(10, 0, 0);
		LeftRighUpDown [2].transform.position = new Vector3(0, 10, 0);
		LeftRighUpDown [3].transform.position = new Vector3(0, -10, 0);
		// Parks the four water objects at the waterPosition markers; Button1 and Tool222 later
		// tween them back to their recorded ArrayPosition spots.
		Arrays [10].transform.position=GameObject.Find("waterPosition1").transform.position;
		Arrays [11].transform.position=GameObject.Find("waterPosition2").transform.position;
		Arrays [12].transform.position=GameObject.Find("waterPosition3").transform.position;
		Arrays [13].transform.position=GameObject.Find("waterPosition4").transform.position;
		// Moves Arrays[0] to x = 10, keeping its height, so that Complete_Scene can bounce it back
		// to its recorded position.
		Arrays[0].transform.position=new Vector3(10,Arrays[0].transform.position.y,0);
		Buttons_Coming ();
	}
	private void Buttons_Coming ()
				{
		for (int i=2; i<6; i++) {
			// Each of Arrays[2..5] bounces to its marker over 2 s, with delays of 0, 1, 2 and 3 s
			// for i = 2..5, and each completion calls Buttons_Coming_Ending once.
			iTween.MoveTo(Arrays[i], iTween.Hash("Position", ArrayPosition[i].transform.position, "time", 2f, "delay", i-2f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "Buttons_Coming_Ending", "oncompletetarget", this.gameObject));
			              }
				}
	/// <summary>
	/// Runs once per intro tween, in completion order, so the bursts land on Arrays[2], [3], [4],
	/// [5] as imgNumber counts 2→3→4→5→6.
	/// </summary>
	private void Buttons_Coming_Ending ()
		{
		GameObject particle = Instantiate (Particles3, Arrays [imgNumber].transform.position, Quaternion.identity);
		particle.GetComponent<Renderer> ().sortingOrder = 100;
		imgNumber++;
		// imgNumber reaches 5 after the third completion, so the first button unlocks then, while
		// the fourth tween is still running.
		if (imgNumber == 5) {
			Arrays[2].GetComponent<tk2dButton>().enabled=true;		
		}
		}
	/// <summary>
	/// Starts step one: marks Arrays[2] as used and disables its button so a second press cannot
	/// restart the chain.
	/// </summary>
	private void Button1(){
		Arrays [2].AddComponent <Rotation1> ();
		GameObject particle = Instantiate (Particles2, Arrays [2].transform.position, Quaternion.identity);
		particle.GetComponent<Renderer> ().sortingOrder = 100;
		Arrays[2].GetComponent<tk2dButton>().enabled=false;
		// All four water tweens share the same time and delay, so only the last one needs the
		// Tool1 callback.
		iTween.MoveTo(Arrays[10], iTween.Hash("Position", ArrayPosition[10].transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.MoveTo(Arrays[11], iTween.Hash("Position", ArrayPosition[11].transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.MoveTo(Arrays[12], iTween.Hash("Position", ArrayPosition[12].transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.MoveTo(Arrays[13], iTween.Hash("Position", ArrayPosition[13].transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "Tool1", "oncompletetarget", this.gameObject));

	}
	/// <summary>
	/// Step two: brings Arrays[7] in; nothing here continues the chain, which resumes only when
	/// Tool2 has been called enough times.
	/// </summary>
	private void Button2(){
		Arrays [3].AddComponent <Rotation1> ();
		GameObject particle = Instantiate (Particles2, Arrays [3].transform.position, Quaternion.identity);
		particle.GetComponent<Renderer> ().sortingOrder = 100;
		Arrays[3].GetComponent<tk2dButton>().enabled=false;		
		// Arrays[7] carries a Drag2 component, which Tool2 removes when this step ends.
		iTween.MoveTo(Arrays[7], iTween.Hash("Position", ArrayPosition[7].transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
	}
	private void Button3(){
		Arrays [4].AddComponent <Rotation1> ();
		GameObject particle = Instantiate (Particles2, Arrays [4].transform.position, Quaternion.identity);
		particle.GetComponent<Renderer> ().sortingOrder = 100;
		Arrays[4].GetComponent<tk2dButton>().enabled=false;
		iTween.MoveTo(Arrays[8], iTween.Hash("Position", ArrayPosition[8].transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
	}
	private void Button4(){
		Arrays [5].AddComponent <Rotation1> ();
		GameObject particle = Instantiate (Particles2, Arrays [5].transform.position, Quaternion.identity);
		particle.GetComponent<Renderer> ().sortingOrder = 100;
		Arrays[5].GetComponent<tk2dButton>().enabled=false;
		iTween.MoveTo(Arrays[9], iTween.Hash("Position", ArrayPosition[9].transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// Plays the water and tool effects together with Arrays[2]'s audio, then fades the dust
	/// sprites over 10 s.
	/// </summary>
	private void Tool1(){
		GameObject.Find("waterParticles1").GetComponent<Renderer>().sortingOrder=100;
		GameObject.Find("waterParticles2").GetComponent<Renderer>().sortingOrder=100;
		GameObject.Find("waterParticles3").GetComponent<Renderer>().sortingOrder=100;
		GameObject.Find("waterParticles4").GetComponent<Renderer>().sortingOrder=100;
		GameObject.Find("waterParticles1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find("waterParticles2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find("waterParticles3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find("waterParticles4").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find("tool_particles").GetComponent<ParticleSystem> ().Play ();
		Arrays [2].GetComponent<AudioSource> ().GetComponent<AudioSource>().Play();
		// Every fade here lasts 10 s with no delay, so the callback on tiredust6 fires when all of
		// them have finished.
		iTween.ColorTo (GameObject.Find ("dust"), iTween.Hash ("a", 0.5f, "time", 10f, "delay", 0f, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.ColorTo (GameObject.Find ("dust1"), iTween.Hash ("a", 0f, "time", 10f, "delay", 0f, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.ColorTo (GameObject.Find ("dust2"), iTween.Hash ("a", 0f, "time", 10f, "delay", 0f, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.ColorTo (GameObject.Find ("tiredust1"), iTween.Hash ("a", 0.7f, "time", 10f, "delay", 0f, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.ColorTo (GameObject.Find ("tiredust2"), iTween.Hash ("a", 0.3f, "time", 10f, "delay", 0f, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.ColorTo (GameObject.Find ("tiredust3"), iTween.Hash ("a", 0.7f, "time", 10f, "delay", 0f, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.ColorTo (GameObject.Find ("tiredust4"), iTween.Hash ("a", 0.4f, "time", 10f, "delay", 0f, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.ColorTo (GameObject.Find ("tiredust5"), iTween.Hash ("a", 0.3f, "time", 10f, "delay", 0f, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.ColorTo (GameObject.Find ("tiredust6"), iTween.Hash ("a", 0.7f, "time", 10f, "delay", 0f, "oncomplete", "Tool11", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// Ends step one: stops the effects and sound started in Tool1, sends the water objects back to
	/// their waterPosition markers and unlocks button two.
	/// </summary>
	private void Tool11(){
		GameObject particle1 = Instantiate (Particles1, ImageArray [0].transform.position, Quaternion.identity);
		particle1.GetComponent<Renderer>().sortingOrder=100;
		GameObject particle2 = Instantiate (Particles4, ImageArray [0].transform.position, Quaternion.identity);
		particle2.GetComponent<Renderer>().sortingOrder=100;
		GameObject.Find("waterParticles1").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find("waterParticles2").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find("waterParticles3").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find("waterParticles4").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find("tool_particles").GetComponent<ParticleSystem> ().Stop ();
		Arrays [2].GetComponent<AudioSource> ().GetComponent<AudioSource>().Stop();
		iTween.MoveTo(Arrays[10], iTween.Hash("Position",GameObject.Find("waterPosition1").transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.MoveTo(Arrays[11], iTween.Hash("Position",GameObject.Find("waterPosition2").transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.MoveTo(Arrays[12], iTween.Hash("Position",GameObject.Find("waterPosition3").transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.MoveTo(Arrays[13], iTween.Hash("Position",GameObject.Find("waterPosition4").transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
		Arrays[3].GetComponent<tk2dButton>().enabled=true;
	}
	/// <summary>
	/// Public step-two progress hook; each call adds 0.002 to the bubbles alpha, so starting from 0
	/// it takes roughly 500 calls to reach 1.
	/// </summary>
	public void Tool2(){
		GameObject.Find ("tool_particles1").GetComponent<ParticleSystem> ().Play ();
		// The alpha is read three times and the sprite color is fully replaced, which keeps the
		// RGB channels white.
		if (GameObject.Find ("bubbles").transform.GetComponent<tk2dSprite> ().color.a < 1)
				GameObject.Find ("bubbles").transform.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, (GameObject.Find ("bubbles").transform.GetComponent<tk2dSprite> ().color.a + 0.002f));
		else {
			// Once the alpha is at 1, stops the tween on tool2, the soup sound and the particles,
			// and then ends the step.
			iTween.Stop(GameObject.Find("tool2"));	
			GameObject.Find("soup_sound").GetComponent<AudioSource>().Stop();
			GameObject.Find ("tool_particles1").GetComponent<ParticleSystem> ().Stop ();
			// Drag2 is removed before Tool22 tweens Arrays[7] away, so it no longer runs on that
			// object while it moves to x = -20.
			Destroy(Arrays[7].GetComponent<Drag2>());
			Tool22();
		}
					}

	/// <summary>
	/// Step-two wrap-up: a particle burst, then Arrays[7] bounces out to x = -20 and the rinse in
	/// Tool222 follows.
	/// </summary>
	private void Tool22(){
		GameObject particle1 = Instantiate (Particles1, ImageArray [0].transform.position, Quaternion.identity);
		particle1.GetComponent<Renderer>().sortingOrder=100;
		GameObject particle2 = Instantiate (Particles4, ImageArray [0].transform.position, Quaternion.identity);
		particle2.GetComponent<Renderer>().sortingOrder=100;
		iTween.MoveTo(Arrays[7], iTween.Hash("x", -20f, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "Tool222", "oncompletetarget", this.gameObject));
			
		}
	/// <summary>
	/// Brings the water objects back from the waterPosition markers; as in Button1, only the last
	/// tween carries the callback.
	/// </summary>
	private void Tool222(){
		iTween.MoveTo(Arrays[10], iTween.Hash("Position",ArrayPosition[10].transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.MoveTo(Arrays[11], iTween.Hash("Position",ArrayPosition[11].transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.MoveTo(Arrays[12], iTween.Hash("Position",ArrayPosition[12].transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.MoveTo(Arrays[13], iTween.Hash("Position",ArrayPosition[13].transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "Tool2222", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// Builds the names waterParticles1 to waterParticles4 from i = 1..4, doing the same work as
	/// the four explicit lines in Tool1.
	/// </summary>
	private void Tool2222(){
		for(int i=1;i<5;i++)
		{
						GameObject.Find("waterParticles"+i).GetComponent<Renderer>().sortingOrder=100;
						GameObject.Find("waterParticles"+i).GetComponent<ParticleSystem> ().Play ();
						}
		GameObject.Find("tool_particles").GetComponent<ParticleSystem> ().Play ();
		Arrays [2].GetComponent<AudioSource> ().GetComponent<AudioSource>().Play();
		iTween.ColorTo (GameObject.Find ("dust"), iTween.Hash ("a", 0f, "time", 10f, "delay", 0f, "oncomplete", "not", "oncompletetarget", this.gameObject));
		// Fades the bubbles raised by Tool2 back to alpha 0 over 10 s, in step with the dust fade,
		// and then ends the rinse.
		iTween.ColorTo (GameObject.Find ("bubbles"), iTween.Hash ("a", 0f, "time", 10f, "delay", 0f, "oncomplete", "Tool22222", "oncompletetarget", this.gameObject));

	}
	/// <summary>
	/// Ends step two: stops the rinse effects, returns the water objects and unlocks button three.
	/// </summary>
	private void Tool22222(){
		GameObject particle1 = Instantiate (Particles1, ImageArray [0].transform.position, Quaternion.identity);
		particle1.GetComponent<Renderer>().sortingOrder=100;
		GameObject particle2 = Instantiate (Particles4, ImageArray [0].transform.position, Quaternion.identity);
		particle2.GetComponent<Renderer>().sortingOrder=100;
		GameObject.Find("waterParticles1").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find("waterParticles2").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find("waterParticles3").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find("waterParticles4").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find("tool_particles").GetComponent<ParticleSystem> ().Stop ();
		Arrays[2].GetComponent<AudioSource> ().GetComponent<AudioSource>().Stop();
		// Resets WaterDrops to unit scale.
		GameObject.Find ("WaterDrops").transform.localScale = Vector3.one;
		iTween.MoveTo(Arrays[10], iTween.Hash("Position",GameObject.Find("waterPosition1").transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.MoveTo(Arrays[11], iTween.Hash("Position",GameObject.Find("waterPosition2").transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.MoveTo(Arrays[12], iTween.Hash("Position",GameObject.Find("waterPosition3").transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
		iTween.MoveTo(Arrays[13], iTween.Hash("Position",GameObject.Find("waterPosition4").transform.position, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "not", "oncompletetarget", this.gameObject));
		Arrays[4].GetComponent<tk2dButton>().enabled=true;
	}
	/// <summary>
	/// Public step-three hook: stops the tool3 animation, bursts particles, sends Arrays[8] out to
	/// x = 20 and unlocks button four, all within this single call.
	/// </summary>
	public void Tool3(){
		GameObject.Find("tool3").GetComponent<tk2dSpriteAnimator>().Stop();
		GameObject particle1 = Instantiate (Particles1, ImageArray [0].transform.position, Quaternion.identity);
		particle1.GetComponent<Renderer>().sortingOrder=100;
		GameObject particle2 = Instantiate (Particles4, ImageArray [0].transform.position, Quaternion.identity);
		particle2.GetComponent<Renderer>().sortingOrder=100;
		// easeInBack makes Arrays[8] pull back slightly before it moves out; the next button is
		// enabled at once, without waiting for this tween.
		iTween.MoveTo(Arrays[8], iTween.Hash("x",20f, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "not", "oncompletetarget", this.gameObject));
		Arrays[5].GetComponent<tk2dButton>().enabled=true;
		
	}
	/// <summary>
	/// Public step-four hook; it is the only step whose exit tween continues the chain, through
	/// Complete_Scene.
	/// </summary>
	public void Tool4(){
		GameObject.Find("cloth_sound").GetComponent<AudioSource>().Stop();
		GameObject particle1 = Instantiate (Particles1, ImageArray [0].transform.position, Quaternion.identity);
		particle1.GetComponent<Renderer>().sortingOrder=100;
		GameObject particle2 = Instantiate (Particles4, ImageArray [0].transform.position, Quaternion.identity);
		particle2.GetComponent<Renderer>().sortingOrder=100;
		// Moves Arrays[9] out to x = 20, then brings in the navigation control.
		iTween.MoveTo(Arrays[9], iTween.Hash("x",20f, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "Complete_Scene", "oncompletetarget", this.gameObject));
		
		}
	/// <summary>
	/// Adds a Rotation1 to each of tire1, tire2 and tire3.
	/// </summary>
	private void ImageEffects(){
		GameObject.Find("tire1").AddComponent <Rotation1> ();
		GameObject.Find("tire2").AddComponent <Rotation1> ();
		GameObject.Find("tire3").AddComponent <Rotation1> ();
				
		}
	private void Complete_Scene(){
		
		// Returns Arrays[0] from x = 10, where Start placed it, to its recorded marker over 1 s.
		iTween.MoveTo (Arrays [0], iTween.Hash ("Position", ArrayPosition [0].transform.position, "time", 1f, "delay", .0f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "Complete_Scene1", "oncompletetarget", this.gameObject));
		
	}
	private void Complete_Scene1(){
		
		// The burst uses the marker position, which is where Arrays[0] ends up once the tween has
		// completed.
		GameObject particle = Instantiate (Particles3, ArrayPosition [0].transform.position, Quaternion.identity);
		particle.GetComponent<Renderer> ().sortingOrder = 100;
		
	}
	/// <summary>
	/// Waits 2 s through Invoke so the burst is visible before the scene changes.
	/// </summary>
	private void Button_Next(){
		GameObject particle = Instantiate (Particles2, Arrays[0].transform.position, Quaternion.identity);
		particle.GetComponent<Renderer> ().sortingOrder = 100;
		Invoke ("Next_Scene", 2f);
	}
	private void Next_Scene(){
		// Loads the scene whose build index is one higher than the current one.
		Application.LoadLevel (Application.loadedLevel + 1);
	}
	private void Button_Back(){
		GameObject particle = Instantiate (Particles2, Arrays[1].transform.position, Quaternion.identity);
		particle.GetComponent<Renderer> ().sortingOrder = 100;
		Invoke ("Back_Scene", 2f);
	}
	private void Back_Scene(){
		// Loads the scene whose build index is one lower than the current one.
		Application.LoadLevel (Application.loadedLevel - 1);
	}
}
