/*
 * Drives a four-stage scripted car-cleaning scene in Unity. It dresses the shared car objects from
 * GameManager choices, slides the tool buttons in, and then unlocks each next tool button only
 * after the previous stage's animations end. Control passes mostly through iTween "oncomplete"
 * callbacks and Invoke by method name, so methods such as Buttons_Coming_Ending, Tool1, Tool11,
 * Tool222 and the Enable_Button methods are part of the flow even though no line here calls them
 * directly. ArrayPosition stores each Arrays element's starting position, and pieces are tweened
 * back to those stored spots. Each finished stage raises GameManager.Instance.green_Img1 to a
 * floor of .2, .4, .6 and then 1, and saves it to PlayerPrefs under "green_image1".
 */
using UnityEngine;

public class Third_Scene : MonoBehaviour {

	public GameObject Particles1;
	public GameObject Particles2;
	public GameObject Particles3;
	public GameObject Particles4;
	public GameObject Coin_Score;
	public GameObject[] Arrays;
	public GameObject[] ImageArray;
	public GameObject[] LeftRighUpDown;
	/// <summary>
	/// One marker per Arrays entry, created in Awake at that entry's starting scene position. Later
	/// tweens move Arrays elements to these markers, so Arrays must be laid out at their resting
	/// spots when the scene loads.
	/// </summary>
	private GameObject[] ArrayPosition;
	public GameObject tempObjectUse;
	public GameObject[] Bubbles;
	/// <summary>
	/// Build indexes that Application.LoadLevel receives in Next_Scene and Back_Scene.
	/// </summary>
	public int Level_Number_Next = 1;
	public int Level_Number_Back = 1;
	/// <summary>
	/// Index into Arrays of the next tool button whose entry tween ends; Buttons_Coming_Ending
	/// counts it from 2 up to 6.
	/// </summary>
	private int imgNumber = 2;

	private void Awake ()
	{
		Debug.Log("stickerNumber"+GameManager.Instance.sticker_Number);
		// Awake runs before Start, so the markers capture positions before Start moves Arrays[10]
		// to [13] onto the water positions. Without them, Button1 and Tool222 would have no target
		// to bring those pieces back to.
		ArrayPosition= new GameObject[Arrays.Length];
		for (int i = 0 ; i < Arrays.Length ;i++) 
		{
			ArrayPosition[i] = Instantiate(tempObjectUse,Arrays[i].transform.position,Quaternion.identity);
		}
		// Arrays[2] to Arrays[5] are the four tool buttons. They start disabled and are re-enabled
		// one at a time: in Buttons_Coming_Ending, Enable_Button2, Enable_Button3 and
		// Enable_Button4.
		for (int i = 2 ; i < 6 ;i++) 
		{
			Arrays[i].GetComponent<tk2dButton>().enabled = false;
		}
		// The array length counts Collider2D components anywhere under "Soup_Bubbles<carNumber>"
		// (for example "Soup_Bubbles3" when carNumber is 3), but slots are filled with direct
		// children by index. This relies on each direct child carrying one collider and on the
		// count not exceeding the child count. The Find call is repeated on every loop check.
		Bubbles = new GameObject[GameObject.Find("Soup_Bubbles"+GameManager.Instance.carNumber).GetComponentsInChildren<Collider2D>().Length];
		for (int i = 0 ; i < GameObject.Find("Soup_Bubbles"+GameManager.Instance.carNumber).GetComponentsInChildren<Collider2D>().Length ;i++) 
		{
			Bubbles[i] = GameObject.Find("Soup_Bubbles"+GameManager.Instance.carNumber).transform.GetChild(i).gameObject;
		}
		// The "bubbles" sprite starts fully transparent. Tool2 returns without doing anything
		// until this alpha reaches 1.
		GameObject.Find("bubbles").GetComponent<tk2dSprite>().color = new Color (1,1,1,0);
		imgNumber = 2;
	}

	void Start ()
	{
		// Both the Arrays[7] and Arrays[9] tools get the per-car bubble group as their
		// CollissionScript check_component.
		Arrays[7].GetComponent<CollissionScript>().check_component = GameObject.Find("Soup_Bubbles"+GameManager.Instance.carNumber);
		Arrays[9].GetComponent<CollissionScript>().check_component = GameObject.Find("Soup_Bubbles"+GameManager.Instance.carNumber);


		// Sprite paths are built from GameManager choices; for example, carNumber 2 with
		// carColorNumber 5 loads "car2/5". Resources.Load returns null for a missing path, which
		// leaves the renderer showing no sprite.
		GameObject.Find("car1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("car"+GameManager.Instance.carNumber+"/"+GameManager.Instance.carColorNumber);
		GameObject.Find("tire1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Tire/tire"+ GameManager.Instance.tireNumber);
		GameObject.Find("tire2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Tire/tire"+ GameManager.Instance.tireNumber);
		GameObject.Find("sticker_use").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("q"+GameManager.Instance.carNumber+"/"+GameManager.Instance.sticker_Number);
		GameObject.Find("emoji_sir").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("emoji_car/"+GameManager.Instance.emoji_Number);
		// The shared car, tire, emoji and sticker objects copy local position and scale from
		// per-car layout markers. For carNumber 2 the car marker is "car02"; for carNumber 12 it
		// would be "car012".
		GameObject.Find("car1").transform.localPosition = GameObject.Find("car0"+GameManager.Instance.carNumber).transform.localPosition;
		GameObject.Find("car1").transform.localScale = GameObject.Find("car0"+GameManager.Instance.carNumber).transform.localScale;
		GameObject.Find("tire1").transform.localPosition = GameObject.Find("front_Tire"+GameManager.Instance.carNumber).transform.localPosition;
		GameObject.Find("tire2").transform.localPosition = GameObject.Find("back_Tire"+GameManager.Instance.carNumber).transform.localPosition;
		GameObject.Find("tire1").transform.localScale = GameObject.Find("front_Tire"+GameManager.Instance.carNumber).transform.localScale;
		GameObject.Find("tire2").transform.localScale = GameObject.Find("back_Tire"+GameManager.Instance.carNumber).transform.localScale;
		GameObject.Find("emoji_sir").transform.localPosition = GameObject.Find("emoji_use"+GameManager.Instance.carNumber).transform.localPosition;
		GameObject.Find("sticker_use").transform.localPosition = GameObject.Find("sticker_use"+GameManager.Instance.carNumber).transform.localPosition;
		// Emoji and sticker renderers are shown only when the matching GameManager flag is true.
		if(GameManager.Instance.emojies_use_non){
			GameObject.Find("emoji_sir").GetComponent<SpriteRenderer>().enabled = true;
		}else{
			GameObject.Find("emoji_sir").GetComponent<SpriteRenderer>().enabled = false;
		}

		if(GameManager.Instance.stickers_use_non){
			GameObject.Find("sticker_use").GetComponent<SpriteRenderer>().enabled = true;
		}else{
			GameObject.Find("sticker_use").GetComponent<SpriteRenderer>().enabled = false;
		}
		// Two dust layers are loaded: car111 gets "dust/<n>" and car11 gets "dust/<n><n>", so
		// carNumber 3 gives "dust/3" and "dust/33". Tool1 fades out car11 and Tool2222 fades out
		// car111.
		GameObject.Find("car111").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("dust/" + GameManager.Instance.carNumber);
		GameObject.Find("car11").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("dust/" + GameManager.Instance.carNumber + GameManager.Instance.carNumber);
		GameObject.Find("car11").transform.localPosition = GameObject.Find("car0"+GameManager.Instance.carNumber).transform.localPosition;
		GameObject.Find("car111").transform.localPosition = GameObject.Find("car0"+GameManager.Instance.carNumber).transform.localPosition;

		// The four LeftRighUpDown objects are placed 10 world units from the origin, one in each
		// direction.
		LeftRighUpDown[0].transform.position = new Vector3(-10,0,0);
		LeftRighUpDown[1].transform.position = new Vector3(10,0,0);
		LeftRighUpDown[2].transform.position = new Vector3(0,10,0);
		LeftRighUpDown[3].transform.position = new Vector3(0,-10,0);

		// The four water pieces are parked at the waterPosition objects. Button1 and Tool222 bring
		// them to their markers, and Tool11 and Tool22222 send them back here.
		Arrays[10].transform.position = GameObject.Find("waterPosition1").transform.position;
		Arrays[11].transform.position = GameObject.Find("waterPosition2").transform.position;
		Arrays[12].transform.position = GameObject.Find("waterPosition3").transform.position;
		Arrays[13].transform.position = GameObject.Find("waterPosition4").transform.position;
		Buttons_Coming ();


		Invoke("AdsInit",3f);
	}

	void AdsInit(){
	}
	/// <summary>
	/// The four buttons tween to their markers with delays of i-2, which is 0, 1, 2 and 3 seconds,
	/// and each tween lasts 2 s. Every tween completion calls Buttons_Coming_Ending once.
	/// </summary>
	void Buttons_Coming ()
	{
		for (int i = 2 ; i < 6 ;i++) 
		{
			iTween.MoveTo(Arrays[i],iTween.Hash("Position",ArrayPosition[i].transform.position,"time",2f,"delay",i-2f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","Buttons_Coming_Ending","oncompletetarget",this.gameObject));
		}
	}
	/// <summary>
	/// Each call handles the button that just finished, assuming the tweens end in delay order.
	/// Trace: imgNumber goes 2, 3, 4, 5, and the fourth call raises it to 6. Only then is the first
	/// tool button, Arrays[2], enabled and given PlayButtonTween.
	/// </summary>
	void Buttons_Coming_Ending ()
	{		
		GameObject particle =Instantiate(Particles3,Arrays[imgNumber].transform.position,Quaternion.identity);
		particle.GetComponent<Renderer>().sortingOrder = 100;
		imgNumber++;
		if (imgNumber == 6) 
		{
			Arrays[2].GetComponent<tk2dButton>().enabled = true;
			Arrays[2].AddComponent<PlayButtonTween>();
		}
	}
	/// <summary>
	/// Starts stage one. It stops the button's tweens, spins it with Rotation1 and disables it so
	/// it can't be pressed again. It then moves the four water pieces to their markers after a 1 s
	/// delay. Only the Arrays[13] tween continues the chain, into Tool1.
	/// </summary>
	void Button1 ()
	{
		iTween.Stop(Arrays[2]);
		Arrays[2].AddComponent<Rotation1>();
		GameObject particle =Instantiate(Particles2,Arrays[2].transform.position,Quaternion.identity);
		particle.GetComponent<Renderer>().sortingOrder = 100;
		Arrays[2].GetComponent<tk2dButton>().enabled = false;
		iTween.MoveTo(Arrays[10],iTween.Hash("Position",ArrayPosition[10].transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","not","oncompletetarget",this.gameObject));
		iTween.MoveTo(Arrays[11],iTween.Hash("Position",ArrayPosition[11].transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","not","oncompletetarget",this.gameObject));
		iTween.MoveTo(Arrays[12],iTween.Hash("Position",ArrayPosition[12].transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.linear,"oncomplete","not","oncompletetarget",this.gameObject));
		iTween.MoveTo(Arrays[13],iTween.Hash("Position",ArrayPosition[13].transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","Tool1","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// Stage two's button shows the Arrays[7] tool and nothing more. The stage ends through the
	/// public Tool2 or Tool22.
	/// </summary>
	void Button2 ()
	{
		iTween.Stop(Arrays[3]);
		Arrays[3].AddComponent<Rotation1>();
		GameObject particle =Instantiate(Particles2,Arrays[3].transform.position,Quaternion.identity);
		particle.GetComponent<Renderer>().sortingOrder = 100;
		Arrays[3].GetComponent<tk2dButton>().enabled = false;
		iTween.MoveTo(Arrays[7],iTween.Hash("Position",ArrayPosition[7].transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","not","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// Stage three's button shows the Arrays[8] tool. The stage ends through the public Tool3.
	/// </summary>
	void Button3 ()
	{
		iTween.Stop(Arrays[4]);
		Arrays[4].AddComponent<Rotation1>();
		GameObject particle =Instantiate(Particles2,Arrays[4].transform.position,Quaternion.identity);
		particle.GetComponent<Renderer>().sortingOrder = 100;
		Arrays[4].GetComponent<tk2dButton>().enabled = false;
		iTween.MoveTo(Arrays[8],iTween.Hash("Position",ArrayPosition[8].transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","not","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// Stage four's button shows the Arrays[9] tool. The stage ends through the public Tool4.
	/// </summary>
	void Button4 ()
	{
		iTween.Stop(Arrays[5]);
		Arrays[5].AddComponent<Rotation1>();
		GameObject particle =Instantiate(Particles2,Arrays[5].transform.position,Quaternion.identity);
		particle.GetComponent<Renderer>().sortingOrder = 100;
		Arrays[5].GetComponent<tk2dButton>().enabled = false;
		iTween.MoveTo(Arrays[9],iTween.Hash("Position",ArrayPosition[9].transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","not","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// Water and tool particle systems are drawn at sortingOrder 100 so they appear above the car
	/// sprites. car11, tire11 and tire22 fade to alpha 0 over 10 s, and only tire22's fade calls
	/// Tool11, so stage one lasts about 10 s.
	/// </summary>
	void Tool1 ()
	{
		GameObject.Find("waterParticles1").GetComponent<Renderer>().sortingOrder = 100;
		GameObject.Find("waterParticles2").GetComponent<Renderer>().sortingOrder = 100;
		GameObject.Find("waterParticles3").GetComponent<Renderer>().sortingOrder = 100;
		GameObject.Find("waterParticles4").GetComponent<Renderer>().sortingOrder = 100;
		GameObject.Find("waterParticles1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("waterParticles2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("waterParticles3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("waterParticles4").GetComponent<ParticleSystem>().Play();
		GameObject.Find("tool_particles").GetComponent<ParticleSystem>().Play();
		// The second GetComponent call returns the same AudioSource found by the first.
		Arrays[2].GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
		iTween.ColorTo(GameObject.Find("car11"),iTween.Hash("a",0f,"time",10f,"delay",0f,"oncomplete","not","oncompletetarget",this.gameObject));
		iTween.ColorTo(GameObject.Find("tire11"),iTween.Hash("a",0f,"time",10f,"delay",0f,"oncomplete","not","oncompletetarget",this.gameObject));
		iTween.ColorTo(GameObject.Find("tire22"),iTween.Hash("a",0f,"time",10f,"delay",0f,"oncomplete","Tool11","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// Ends stage one. It spawns a coin at Arrays[6] when Coin_Score is assigned, stops the
	/// effects, and returns the water pieces to the waterPosition objects. The Arrays[13] return
	/// then unlocks stage two.
	/// </summary>
	void Tool11 ()
	{
		if (Coin_Score) 
		{
			GameObject coin =Instantiate(Coin_Score,Arrays[6].transform.position,Quaternion.identity);
			coin.GetComponent<Renderer>().sortingOrder = 100;
		}
		// This only raises the value, never lowers it. If green_Img1 is already .6 from an earlier
		// run, it stays .6 and nothing is saved.
		if (GameManager.Instance.green_Img1 < .2f) 
		{
			GameManager.Instance.green_Img1 = .2f;
			PlayerPrefs.SetFloat ("green_image1", GameManager.Instance.green_Img1);
		}
		Instantiate(Particles1,ImageArray[0].transform.position,Quaternion.identity);
		Instantiate(Particles4,ImageArray[0].transform.position,Quaternion.identity);
		GameObject.Find("waterParticles1").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("waterParticles2").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("waterParticles3").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("waterParticles4").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("tool_particles").GetComponent<ParticleSystem>().Stop();
		Arrays[2].GetComponent<AudioSource>().GetComponent<AudioSource>().Stop();
		iTween.MoveTo(Arrays[10],iTween.Hash("Position",GameObject.Find("waterPosition1").transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","not","oncompletetarget",this.gameObject));
		iTween.MoveTo(Arrays[11],iTween.Hash("Position",GameObject.Find("waterPosition2").transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","not","oncompletetarget",this.gameObject));
		iTween.MoveTo(Arrays[12],iTween.Hash("Position",GameObject.Find("waterPosition3").transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","not","oncompletetarget",this.gameObject));
		iTween.MoveTo(Arrays[13],iTween.Hash("Position",GameObject.Find("waterPosition4").transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","Enable_Button2","oncompletetarget",this.gameObject));
	}
	void Enable_Button2 ()
	{
		Arrays[3].GetComponent<tk2dButton>().enabled = true;
	Arrays[3].AddComponent<PlayButtonTween>();
	}
	/// <summary>
	/// Does nothing while the bubbles sprite alpha is below 1. Otherwise it stops the tool2 tween,
	/// the sound and the particles, and removes Drag so Arrays[7] can no longer be dragged. Tool22
	/// repeats these same stops, so calling Tool22 directly also ends the stage.
	/// </summary>
	public void Tool2 ()
	{

		if (GameObject.Find("bubbles").transform.GetComponent<tk2dSprite>().color.a < 1) 
		{
			return;
		}
		iTween.Stop(GameObject.Find("tool2"));
		GameObject.Find("soup_sound").GetComponent<AudioSource>().Stop ();
		GameObject.Find("tool_particles1").GetComponent<ParticleSystem>().Stop ();
		Destroy(Arrays[7].GetComponent<Drag>());
		Tool22();
	}
	/// <summary>
	/// Finishes stage two. It gives the coin and raises green_Img1 to at least .4, then slides
	/// Arrays[7] to world x = -20. That tween's completion goes on to Tool222.
	/// </summary>
	public void Tool22 ()
	{
		if (Coin_Score) 
		{
			GameObject coin =Instantiate(Coin_Score,Arrays[7].transform.position,Quaternion.identity);
			coin.GetComponent<Renderer>().sortingOrder = 100;
		}
		if (GameManager.Instance.green_Img1 < .4f) 
		{
			GameManager.Instance.green_Img1 = .4f;
			PlayerPrefs.SetFloat ("green_image1", GameManager.Instance.green_Img1);
		}
		iTween.Stop(GameObject.Find("tool2"));
		GameObject.Find("soup_sound").GetComponent<AudioSource>().Stop ();
		GameObject.Find("tool_particles1").GetComponent<ParticleSystem>().Stop ();
		Destroy(Arrays[7].GetComponent<Drag>());
		GameObject particle1 =Instantiate(Particles1,ImageArray[0].transform.position,Quaternion.identity);
		particle1.GetComponent<Renderer>().sortingOrder = 100;
		GameObject particle2 =Instantiate(Particles4,ImageArray[0].transform.position,Quaternion.identity);
		particle2.GetComponent<Renderer>().sortingOrder = 100;
		iTween.MoveTo(Arrays[7],iTween.Hash("x",-20f,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","Tool222","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// Brings the water pieces back to their markers. Arrays[13]'s completion starts the second
	/// rinse in Tool2222.
	/// </summary>
	void Tool222 ()
	{
		iTween.MoveTo(Arrays[10],iTween.Hash("Position",ArrayPosition[10].transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","not","oncompletetarget",this.gameObject));
		iTween.MoveTo(Arrays[11],iTween.Hash("Position",ArrayPosition[11].transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","not","oncompletetarget",this.gameObject));
		iTween.MoveTo(Arrays[12],iTween.Hash("Position",ArrayPosition[12].transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","not","oncompletetarget",this.gameObject));
		iTween.MoveTo(Arrays[13],iTween.Hash("Position",ArrayPosition[13].transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","Tool2222","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// The water particle names are built from 1 to 4. The bubble loop counts SpriteRenderers under
	/// the group but indexes direct children, so it relies on one renderer per child. Each bubble
	/// fades to alpha .1 and car111 to 0 over 10 s. Tool22222 is invoked after 10 s to match those
	/// fades, since no tween callback follows.
	/// </summary>
	void Tool2222 ()
	{
		for (int i = 1 ; i < 5 ;i++) 
		{
			GameObject.Find("waterParticles"+i).GetComponent<Renderer>().sortingOrder = 100;
			GameObject.Find("waterParticles"+i).GetComponent<ParticleSystem>().Play();
		}
		GameObject.Find("tool_particles").GetComponent<ParticleSystem>().Play();
		Arrays[2].GetComponent<AudioSource>().GetComponent<AudioSource>().Play();
		for (int i = 0 ; i < GameObject.Find("Soup_Bubbles"+GameManager.Instance.carNumber).GetComponentsInChildren<SpriteRenderer>().Length ;i++) 
		{
			iTween.ColorTo(GameObject.Find("Soup_Bubbles"+GameManager.Instance.carNumber).transform.GetChild(i).gameObject,iTween.Hash("a",.1f,"time",10f,"delay",0f,"oncomplete","not","oncompletetarget",this.gameObject));
		}
		iTween.ColorTo(GameObject.Find("car111"),iTween.Hash("a",0f,"time",10f,"delay",0f,"oncomplete","not","oncompletetarget",this.gameObject));
		Invoke("Tool22222",10);
	}
	/// <summary>
	/// Ends the second rinse the same way Tool11 ends stage one, but without a coin or score
	/// update, because Tool22 already gave them. The Arrays[13] return then unlocks stage three.
	/// </summary>
	void Tool22222 ()
	{
		GameObject particle1 =Instantiate(Particles1,ImageArray[0].transform.position,Quaternion.identity);
		particle1.GetComponent<Renderer>().sortingOrder = 100;
		GameObject particle2 =Instantiate(Particles4,ImageArray[0].transform.position,Quaternion.identity);
		particle2.GetComponent<Renderer>().sortingOrder = 100;
		GameObject.Find("waterParticles1").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("waterParticles2").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("waterParticles3").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("waterParticles4").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("tool_particles").GetComponent<ParticleSystem>().Stop();
		Arrays[2].GetComponent<AudioSource>().GetComponent<AudioSource>().Stop();
		iTween.MoveTo(Arrays[10],iTween.Hash("Position",GameObject.Find("waterPosition1").transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","not","oncompletetarget",this.gameObject));
		iTween.MoveTo(Arrays[11],iTween.Hash("Position",GameObject.Find("waterPosition2").transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","not","oncompletetarget",this.gameObject));
		iTween.MoveTo(Arrays[12],iTween.Hash("Position",GameObject.Find("waterPosition3").transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","not","oncompletetarget",this.gameObject));
		iTween.MoveTo(Arrays[13],iTween.Hash("Position",GameObject.Find("waterPosition4").transform.position,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","Enable_Button3","oncompletetarget",this.gameObject));
	}
	void Enable_Button3 ()
	{
		Arrays[4].GetComponent<tk2dButton>().enabled = true;
		Arrays[4].AddComponent<PlayButtonTween>();
	}
	/// <summary>
	/// Finishes stage three. It gives a coin at Arrays[8], raises green_Img1 to at least .6, and
	/// stops the tool3 animation. Arrays[8] leaves toward x = 20 with easeInBack, which pulls back
	/// before moving, and that tween's completion runs Enable_Button4.
	/// </summary>
	public void Tool3 ()
	{
		if (Coin_Score) 
		{
			GameObject coin =Instantiate(Coin_Score,Arrays[8].transform.position,Quaternion.identity);
			coin.GetComponent<Renderer>().sortingOrder = 100;
		}
		if (GameManager.Instance.green_Img1 < .6f) 
		{
			GameManager.Instance.green_Img1 = .6f;
			PlayerPrefs.SetFloat ("green_image1", GameManager.Instance.green_Img1);
		}
		GameObject.Find("tool3").GetComponent<tk2dSpriteAnimator>().Stop();
		GameObject particle1 =Instantiate(Particles1,ImageArray[0].transform.position,Quaternion.identity);
		particle1.GetComponent<Renderer>().sortingOrder = 100;
		GameObject particle2 =Instantiate(Particles4,ImageArray[0].transform.position,Quaternion.identity);
		particle2.GetComponent<Renderer>().sortingOrder = 100;
		iTween.MoveTo(Arrays[8],iTween.Hash("x",20f,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeInBack,"oncomplete","Enable_Button4","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// Gives each bubble child a trigger PolygonCollider2D, shaped by Unity from the child's
	/// sprite, before enabling the stage-four button. The bubble group set as Arrays[9]'s
	/// check_component in Start has these colliders only after stage three. Calling this twice
	/// would add a second collider to each child.
	/// </summary>
	void Enable_Button4 ()
	{
		for (int i = 0 ; i < GameObject.Find("Soup_Bubbles"+GameManager.Instance.carNumber).GetComponentsInChildren<SpriteRenderer>().Length ;i++) 
		{
			GameObject.Find("Soup_Bubbles"+GameManager.Instance.carNumber).transform.GetChild(i).gameObject.AddComponent<PolygonCollider2D>();
			GameObject.Find("Soup_Bubbles"+GameManager.Instance.carNumber).transform.GetChild(i).gameObject.GetComponent<PolygonCollider2D>().isTrigger = true;
		}
		Arrays[5].GetComponent<tk2dButton>().enabled = true;
		Arrays[5].AddComponent<PlayButtonTween>();
	}
	/// <summary>
	/// Finishes the last stage. It raises green_Img1 to its maximum of 1, stops cloth_sound, and
	/// sends Arrays[9] to x = 20. That tween's completion runs Complete_Scene.
	/// </summary>
	public void Tool4 ()
	{
		if (Coin_Score) 
		{
			GameObject coin =Instantiate(Coin_Score,Arrays[9].transform.position,Quaternion.identity);
			coin.GetComponent<Renderer>().sortingOrder = 100;
		}
		if (GameManager.Instance.green_Img1 < 1f) 
		{
			GameManager.Instance.green_Img1 = 1f;
			PlayerPrefs.SetFloat ("green_image1", GameManager.Instance.green_Img1);
		}
		GameObject.Find("cloth_sound").GetComponent<AudioSource>().Stop();
		GameObject particle1 =Instantiate(Particles1,ImageArray[0].transform.position,Quaternion.identity);
		particle1.GetComponent<Renderer>().sortingOrder = 100;
		GameObject particle2 =Instantiate(Particles4,ImageArray[0].transform.position,Quaternion.identity);
		particle2.GetComponent<Renderer>().sortingOrder = 100;
		iTween.MoveTo(Arrays[9],iTween.Hash("x",20f,"time",2f,"delay",1f,"easetype", iTween.EaseType.easeInBack,"oncomplete","Complete_Scene","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// Spawns one coin at the car's position when Coin_Score is assigned. Complete_Scene schedules
	/// it many times.
	/// </summary>
	void coin_speed ()
	{
		if (Coin_Score) 
		{
			Instantiate(Coin_Score,GameObject.Find("car1").transform.position,Quaternion.identity);
		}

	}
	/// <summary>
	/// tire1 and tire2 must exist. tire3 is optional because GameObject.Find returns null when no
	/// such object exists.
	/// </summary>
	void ImageEffects ()
	{
		GameObject.Find("tire1").AddComponent<Rotation1>();
		GameObject.Find("tire2").AddComponent<Rotation1>();
		if (GameObject.Find("tire3")) 
		{
			GameObject.Find("tire3").AddComponent<Rotation1>();
		}
	}
	/// <summary>
	/// Schedules coin_speed at 0, 0.1, 0.2 and so on, stopping just under 3 s, which gives roughly
	/// 30 coins; the exact count depends on float rounding near 3. It also brings the Arrays[0]
	/// button to its marker in 1 s, and Complete_Scene1 then marks its arrival with a particle.
	/// </summary>
	void Complete_Scene ()
	{
		for (float i = 0 ; i < 3;i+=.1f) 
		{
			Invoke("coin_speed",i);
		}
			iTween.MoveTo(Arrays[0],iTween.Hash("Position",ArrayPosition[0].transform.position,"time",1f,"delay",0f,"easetype", iTween.EaseType.easeOutBounce,"oncomplete","Complete_Scene1","oncompletetarget",this.gameObject));
	}
	void Complete_Scene1 ()
	{
		GameObject particle =Instantiate(Particles3,ArrayPosition[0].transform.position,Quaternion.identity);
		particle.GetComponent<Renderer>().sortingOrder = 100;
	}
	/// <summary>
	/// The 2 s Invoke lets the particle play before Next_Scene loads the build index in
	/// Level_Number_Next.
	/// </summary>
	void Button_Next ()
	{
		GameObject particle =Instantiate(Particles2,Arrays[0].transform.position,Quaternion.identity);
		particle.GetComponent<Renderer>().sortingOrder = 100;
		Invoke("Next_Scene",2f);
	}
	void Next_Scene ()
	{
		Application.LoadLevel(Level_Number_Next);
	}
	/// <summary>
	/// Works the same way as Button_Next, but for the Arrays[1] button and Level_Number_Back.
	/// </summary>
	void Button_Back ()
	{
		GameObject particle =Instantiate(Particles2,Arrays[1].transform.position,Quaternion.identity);
		particle.GetComponent<Renderer>().sortingOrder = 100;
		Invoke("Back_Scene",2f);
	}
	void Back_Scene ()
	{
		Application.LoadLevel(Level_Number_Back);
	}
}
