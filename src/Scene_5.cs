/*
 * Runs a scene in which four staggered bounce tweens return Arrays[2] to Arrays[5] to the
 * positions recorded for them in Awake, with particles marking each landing, after which the
 * button on Arrays[2] is enabled. Button1 to Button4 each run the same three-step chain on
 * "image1": lift it to y 20, swap its sprite for Truck_Number plus "/1" to "/4", drop it onto
 * "image1_position", then burst particles and store the choice in
 * GameManager.Instance.imageNumber. iTween calls each next step by method name on this GameObject,
 * so those method names make up the sequence. Next and Back show particles, wait two seconds, then
 * load the build index in Level_Number_Next or Level_Number_Back.
 */
using UnityEngine;


public class Scene_5 : MonoBehaviour
{
    public GameObject Particles1;
    public GameObject Particles2;
    public GameObject Particles3;
    public GameObject Particles4;


    /// <summary>
    /// Index 0 is the object used by Complete_Scene and the Next particles, index 1 the Back
    /// particles, and indices 2 to 5 the objects tweened in at start, so at least six entries are
    /// needed.
    /// </summary>
    public GameObject[] Arrays;
    public GameObject[] ImageArray;
    /// <summary>
    /// At least four entries are read; Start places them ten units left of, right of, above and
    /// below the origin.
    /// </summary>
    public GameObject[] LeftRighUpDown;


  
    /// <summary>
    /// One tempObjectUse clone per Arrays entry, left at that entry's starting position so later
    /// tweens can return the entry to it after it has moved.
    /// </summary>
    GameObject[] ArrayPosition;
    public GameObject tempObjectUse;

    public int Level_Number_Next = 1;
    public int Level_Number_Back = 1;

    public string Truck_Number = "Truck";

    /// <summary>
    /// Index into Arrays of the next landing to mark with particles; Awake resets it to 2 to match
    /// the first object tweened in Buttons_Coming.
    /// </summary>
    int imgNumber = 2;
    void Awake()
    {
       
        ArrayPosition = new GameObject[Arrays.Length];
 
        for(int i = 0; i < Arrays.Length; i++)
        {
            // The markers are made in Awake, before Start runs any tween, so they capture the
            // layout as authored in the scene.
            ArrayPosition[i] = Instantiate (tempObjectUse, Arrays[i].transform.position, Quaternion.identity);
        }

        // Starts at 1 until a button chain completes and overwrites it.
        GameManager.Instance.imageNumber = 1;

        imgNumber = 2;
    }

    void Start()
    {

        LeftRighUpDown[0].transform.position = new Vector3(-10f, 0f, 0f);

        LeftRighUpDown[1].transform.position = new Vector3(10f, 0f, 0f);

        LeftRighUpDown[2].transform.position = new Vector3(0f, 10f, 0f);

        LeftRighUpDown[3].transform.position = new Vector3(0f, -10f, 0f);

        Buttons_Coming();
        Invoke("AdsInit", 3f);
    }
		

    void AdsInit()
    {

    }


    void Buttons_Coming()
    {

        // The delay is i minus 2 seconds, so Arrays[2] to Arrays[5] start at 0, 1, 2 and 3 seconds
        // and, with equal 2 second runs, land in index order; Buttons_Coming_Ending counts
        // landings with its own counter, so it depends on that order.
        for(int i = 2; i < 6; i++)
        {
            iTween.MoveTo(Arrays[i], iTween.Hash
                         ("Position", ArrayPosition[i].transform.position, "time", 2f, "delay",
                             i - 2f, "easetype", iTween.EaseType.easeOutBounce ,
                             "oncomplete", "Buttons_Coming_Ending", "oncompletetarget", gameObject));
        }

    }

    void Buttons_Coming_Ending()
    {
        GameObject clone_0 = Instantiate(Particles3, Arrays[imgNumber].transform.position, Quaternion.identity);
        // Sorting order 100 draws the particles above sprites in the same sorting layer that use
        // lower orders.
        clone_0.GetComponent<Renderer>().sortingOrder = 100;

        imgNumber++;
        // The counter goes 2, 3, 4 over the first three landings and reaches 5 after the third, so
        // the button on Arrays[2] is enabled then; the fourth landing marks Arrays[5] and leaves
        // imgNumber at 6.
        if(imgNumber == 5)
        {
            
            Arrays[2].GetComponent<tk2dButton>().enabled = true;
        }
    }

    /// <summary>
    /// Starts the swap for choice 1; Button2 to Button4 differ only in the button found, the sprite
    /// loaded and the number finally stored.
    /// </summary>
    void Button1()
    {
        GameObject clone_0 = Instantiate(Particles2, GameObject.Find("button1").transform.position, Quaternion.identity);
        clone_0.GetComponent<Renderer>().sortingOrder = 100;

        // Lifts image1 to y 20 with easeInBack first, so the sprite is changed while the image is
        // away from its resting spot.
        iTween.MoveTo(GameObject.Find("image1"), iTween.Hash
                           ("y", 20f, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeInBack,
                            "oncomplete", "Button11", "oncompletetarget", gameObject));
    }

    void Button11()
    {
        // Loads Resources/<Truck_Number>/1, for example Truck/1 with the default value; if no
        // sprite exists at that path the renderer gets null.
        GameObject.Find("image1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Truck_Number + "/1");

        // Drops image1 onto the marker object named image1_position rather than back to wherever
        // it was before the lift.
        iTween.MoveTo(GameObject.Find("image1"), iTween.Hash
                          ("Position", GameObject.Find("image1_position").transform.position,
                              "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeOutBounce,
                              "oncomplete", "Button111", "oncompletetarget", gameObject));
    }

    void Button111()
    {
        GameObject clone_0 = Instantiate(Particles4, ImageArray[0].transform.position, Quaternion.identity);
        clone_0.GetComponent<Renderer>().sortingOrder = 100;
        GameObject clone_1 = Instantiate(Particles1, ImageArray[0].transform.position, Quaternion.identity);
        clone_1.GetComponent<Renderer>().sortingOrder = 100;
        // The choice is stored only when the whole chain has finished, so leaving the scene
        // mid-animation keeps the earlier value.
        GameManager.Instance.imageNumber = 1;
    }

    /// <summary>
    /// Same chain as Button1, loading sprite 2 and storing 2 at the end.
    /// </summary>
    void Button2()
    {
        GameObject clone_0 = Instantiate(Particles2, GameObject.Find("button2").transform.position, Quaternion.identity);
        clone_0.GetComponent<Renderer>().sortingOrder = 100;

        iTween.MoveTo(GameObject.Find("image1"), iTween.Hash
                           ("y", 20f, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeInBack,
                               "oncomplete", "Button22", "oncompletetarget", gameObject));
    }

    void Button22()
    {
        GameObject.Find("image1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Truck_Number + "/2");

        iTween.MoveTo(GameObject.Find("image1"), iTween.Hash
                          ("Position", GameObject.Find("image1_position").transform.position,
                              "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeOutBounce,
                              "oncomplete", "Button222", "oncompletetarget", gameObject));
    }

    void Button222()
    {
        GameObject clone_0 = Instantiate(Particles4, ImageArray[0].transform.position, Quaternion.identity);
        clone_0.GetComponent<Renderer>().sortingOrder = 100;
        GameObject clone_1 = Instantiate(Particles1, ImageArray[0].transform.position, Quaternion.identity);
        clone_1.GetComponent<Renderer>().sortingOrder = 100;
        GameManager.Instance.imageNumber = 2;
    }

    void Button3()
    {
        GameObject clone_0 = Instantiate(Particles2, GameObject.Find("button3").transform.position, Quaternion.identity);
        clone_0.GetComponent<Renderer>().sortingOrder = 100;

        iTween.MoveTo(GameObject.Find("image1"), iTween.Hash
                           ("y", 20f, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeInBack,
                               "oncomplete", "Button33", "oncompletetarget", gameObject));

    }

    void Button33()
    {
        GameObject.Find("image1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Truck_Number + "/3");

        iTween.MoveTo(GameObject.Find("image1"), iTween.Hash
                          ("Position", GameObject.Find("image1_position").transform.position,
                              "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeOutBounce,
                              "oncomplete", "Button333", "oncompletetarget", gameObject));
    }

    void Button333()
    {
        GameObject clone_0 = Instantiate(Particles4, ImageArray[0].transform.position, Quaternion.identity);
        clone_0.GetComponent<Renderer>().sortingOrder = 100;
        GameObject clone_1 = Instantiate(Particles1, ImageArray[0].transform.position, Quaternion.identity);
        clone_1.GetComponent<Renderer>().sortingOrder = 100;
        GameManager.Instance.imageNumber = 3;
    }

    void Button4()
    {
        GameObject clone_0 = Instantiate(Particles2, GameObject.Find("button4").transform.position, Quaternion.identity);
        clone_0.GetComponent<Renderer>().sortingOrder = 100;

        iTween.MoveTo(GameObject.Find("image1"), iTween.Hash
                           ("y", 20f, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeInBack,
                               "oncomplete", "Button44", "oncompletetarget", gameObject));
    }

    void Button44()
    {
        GameObject.Find("image1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Truck_Number + "/4");

        iTween.MoveTo(GameObject.Find("image1"), iTween.Hash
                          ("Position", GameObject.Find("image1_position").transform.position,
                              "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeOutBounce,
                              "oncomplete", "Button444", "oncompletetarget", gameObject));
    }

    void Button444()
    {
        GameObject clone_0 = Instantiate(Particles4, ImageArray[0].transform.position, Quaternion.identity);
        clone_0.GetComponent<Renderer>().sortingOrder = 100;
        GameObject clone_1 = Instantiate(Particles1, ImageArray[0].transform.position, Quaternion.identity);
        clone_1.GetComponent<Renderer>().sortingOrder = 100;
        GameManager.Instance.imageNumber = 4;
    }

    /// <summary>
    /// Each call adds another Rotation1 to every tire, since AddComponent does not check for an
    /// existing one; if any tire object is missing, Find returns null and the call throws.
    /// </summary>
    void ImageEffects()
    {
        GameObject.Find("tire1").AddComponent<Rotation1>();
        GameObject.Find("tire2").AddComponent<Rotation1>();
        GameObject.Find("tire3").AddComponent<Rotation1>();

    }

   


    void Complete_Scene()
    {
        // Returns Arrays[0] to its recorded start, then Complete_Scene1 marks that spot with
        // particles.
        iTween.MoveTo(Arrays[0], iTween.Hash
                           ("Position", ArrayPosition[0].transform.position, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeOutBounce,
                               "oncomplete", "Complete_Scene1", "oncompletetarget", gameObject));
    }

    void Complete_Scene1()
    {
        GameObject clone_0 = Instantiate(Particles3, ArrayPosition[0].transform.position, Quaternion.identity);
        clone_0.GetComponent<Renderer>().sortingOrder = 100;
   
    }
    void Button_Next()
    {
        GameObject clone_0 = Instantiate(Particles2, Arrays[0].transform.position, Quaternion.identity);
        clone_0.GetComponent<Renderer>().sortingOrder = 100;
        // The two second Invoke lets the particles play before the scene is replaced; the value is
        // a Build Settings index.
        Invoke("Next_Scene", 2f);

    }
    void Next_Scene()
    {
        Application.LoadLevel(Level_Number_Next);
    }
    /// <summary>
    /// Mirrors Button_Next, using Arrays[1] for the particles and Level_Number_Back for the load.
    /// </summary>
    void Button_Back()
    {
        GameObject clone_0 = Instantiate(Particles2, Arrays[1].transform.position, Quaternion.identity);
        clone_0.GetComponent<Renderer>().sortingOrder = 100;
        Invoke("Back_Scene", 2f);

    }
    void Back_Scene()
    {
        Application.LoadLevel(Level_Number_Back);
    }
}
