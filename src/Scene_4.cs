/*
 * Runs a four-step repair scene on a car assembled from GameManager choices: Awake records where
 * the buttons in Arrays belong, and Start dresses the car and bounces buttons 2 to 5 into place.
 * Each button, once pressed, brings in a tool or target. Public handlers (Tool1, Tool2, Tool2222,
 * wireDialogAction, Tool4) finish a step, and chains of iTween "oncomplete" callbacks lead to
 * enabling the next button. The steps unlock strictly in order 2, 3, 4, 5, each raising
 * GameManager.green_Img3 and saving it. The last step moves the next button (Arrays[0]) in and
 * scatters coins.
 */
using UnityEngine;


public class Scene_4 : MonoBehaviour
{


    /// <summary>
    /// Effect prefabs: Particles2 marks a press, Particles3 marks a landing, and Particles1 and
    /// Particles4 are spawned together at a finished task.
    /// </summary>
    public GameObject Particles1;
    public GameObject Particles2;
    public GameObject Particles3;
    public GameObject Particles4;

    /// <summary>
    /// Optional coin prefab; every use is guarded by a Unity null check, so leaving it unassigned
    /// only skips coin effects.
    /// </summary>
    public GameObject Coin_Score;
    /// <summary>
    /// Index roles as used below: 0 is the next button, 1 the back button, and 2 to 5 the four step
    /// buttons. 6 is the object carrying CollissionScript, and 7 to 10 are the per-car objects
    /// chosen by carNumber 1 to 4.
    /// </summary>
    public GameObject[] Arrays;
    /// <summary>
    /// Only element 0 is read: it is where each reward coin spawns.
    /// </summary>
    public GameObject[] ImageArray;
    /// <summary>
    /// Four objects placed 10 units left, right, up and down of the origin in Start.
    /// </summary>
    public GameObject[] LeftRighUpDown;

    /// <summary>
    /// Build indices passed to Application.LoadLevel by Next_Scene and Back_Scene.
    /// </summary>
    public int Level_Number_Next=1;
    public int Level_Number_Back=1;
    /// <summary>
    /// One marker per Arrays entry, holding that entry's position as it was in Awake; tweens later
    /// send buttons to these markers.
    /// </summary>
    GameObject[] ArrayPosition;
    /// <summary>
    /// Prefab cloned only to serve as a position marker.
    /// </summary>
    public GameObject tempObjectUse;

    void Awake()
    {
        // Awake runs before Start, so the markers capture the layout before any tween started in
        // Start can move an entry.
        ArrayPosition = new GameObject[Arrays.Length];
        for (int i = 0; i < Arrays.Length; i++)
        {
            ArrayPosition[i] = Instantiate(tempObjectUse, Arrays[i].transform.position, Quaternion.identity);
        }

        // Step buttons stay unclickable until their turn; only Buttons_Coming_Ending,
        // Enable_Button2, Enable_Button3 and Enable_Button4 turn them back on.
        for (int i = 2; i < 6; i++)
        {
            Arrays[i].GetComponent<tk2dButton>().enabled = false;
        }

        // Resets the landing counter used by Buttons_Coming_Ending so it again starts at the first
        // step button.
        imgNumber = 2;

    }

    void Start()
    {


        // carNumber n from 1 to 4 activates Arrays[6 + n]; any other value activates none of them.
        if (GameManager.Instance.carNumber == 1){
            Arrays[7].SetActive(true);
        }
        else if (GameManager.Instance.carNumber == 2){
            Arrays[8].SetActive(true);
        }
        else if (GameManager.Instance.carNumber == 3){
            Arrays[9].SetActive(true);
        }
        else if (GameManager.Instance.carNumber == 4){
            Arrays[10].SetActive(true);
        }


        // Points the collision script at the per-car damage object by name, e.g. carNumber 3 gives
        // "Damage_Things3". GameObject.Find returns null if no active object has that name.
        Arrays[6].GetComponent<CollissionScript>().check_component = GameObject.Find("Damage_Things" + GameManager.Instance.carNumber);

        // Sprites load from Resources paths built from the saved choices, e.g. carNumber 2 and
        // carColorNumber 3 load "car2/3", and tireNumber 5 loads "Tire/tire5".
        GameObject.Find("car1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("car" + GameManager.Instance.carNumber + "/" + GameManager.Instance.carColorNumber);

        GameObject.Find("tire1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Tire/tire" + GameManager.Instance.tireNumber);

        GameObject.Find("tire2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Tire/tire" + GameManager.Instance.tireNumber);

        GameObject.Find("sticker_use").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("q" + GameManager.Instance.carNumber + "/" + GameManager.Instance.sticker_Number);

        GameObject.Find("emoji_sir").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("emoji_car/" + GameManager.Instance.emoji_Number);




        // Each part copies the local position, and for tires the scale, of a per-car anchor, e.g.
        // carNumber 2 reads "car02", "front_Tire2" and "back_Tire2". This only lines up if each
        // part and its anchor share the same parent space.
        GameObject.Find("car1").transform.localPosition = GameObject.Find("car0" + GameManager.Instance.carNumber).transform.localPosition;

        GameObject.Find("tire1").transform.localPosition = GameObject.Find("front_Tire" + GameManager.Instance.carNumber).transform.localPosition;

        GameObject.Find("tire2").transform.localPosition = GameObject.Find("back_Tire" + GameManager.Instance.carNumber).transform.localPosition;

        GameObject.Find("tire1").transform.localScale = GameObject.Find("front_Tire" + GameManager.Instance.carNumber).transform.localScale;

        GameObject.Find("tire2").transform.localScale = GameObject.Find("back_Tire" + GameManager.Instance.carNumber).transform.localScale;

        GameObject.Find("emoji_sir").transform.localPosition = GameObject.Find("emoji_use" + GameManager.Instance.carNumber).transform.localPosition;

        GameObject.Find("sticker_use").transform.localPosition = GameObject.Find("sticker_use" + GameManager.Instance.carNumber).transform.localPosition;

        // The emoji and sticker sprites are always loaded and placed, but they are drawn only when
        // the matching GameManager flag is set.
        if (GameManager.Instance.emojies_use_non)
        {
            GameObject.Find("emoji_sir").GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            GameObject.Find("emoji_sir").GetComponent<SpriteRenderer>().enabled = false;
        }

        if (GameManager.Instance.stickers_use_non)
        {
            GameObject.Find("sticker_use").GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            GameObject.Find("sticker_use").GetComponent<SpriteRenderer>().enabled = false;
        }


        LeftRighUpDown[0].transform.position = new Vector3(-10, 0, 0);
        LeftRighUpDown[1].transform.position = new Vector3(10, 0, 0);
        LeftRighUpDown[2].transform.position = new Vector3(0, 10, 0);
        LeftRighUpDown[3].transform.position = new Vector3(0, -10, 0);

        // The wire area cannot be touched until wireDialogButtonAction enables this collider after
        // the wire dialog has arrived.
        GameObject.Find("wiresBase").GetComponent<BoxCollider2D>().enabled = false;

        // Clears all ten wire flags so wire state kept in GameManager from an earlier visit cannot
        // carry into this scene.
        GameManager.Instance.isBlackWire = false;
        GameManager.Instance.isBlackWireDone = false;
        GameManager.Instance.isBlueWire = false;
        GameManager.Instance.isBlueWireDone = false;
        GameManager.Instance.isGreenWire = false;
        GameManager.Instance.isGreenwireDone = false;
        GameManager.Instance.isRedWire = false;
        GameManager.Instance.isRedWireDone = false;
        GameManager.Instance.isYellowWire = false;
        GameManager.Instance.isYellowWireDone = false;

        // The step buttons start arriving at once; AdsInit is scheduled by name 3 seconds later.
        Buttons_Coming();
        Invoke("AdsInit", 3f);
    }

    void AdsInit()
    {
    }

    /// <summary>
    /// All four tweens last 2 s, with delays of 0, 1, 2 and 3 s for buttons 2 to 5. The buttons
    /// therefore land one per second, from 2 s to 5 s, in index order, and each landing calls
    /// Buttons_Coming_Ending.
    /// </summary>
    private void Buttons_Coming()
    {
        for (int i = 2; i < 6; i++)
        {
            iTween.MoveTo(Arrays[i], iTween.Hash(
                "Position", ArrayPosition[i].transform.position
                , "time", 2f
                , "delay", (i - 2) * 1f
                , "easetype", iTween.EaseType.easeOutBounce
                , "oncomplete", "Buttons_Coming_Ending"
                , "oncompletetarget", gameObject));
        }
    }
    /// <summary>
    /// Index of the step button whose landing is handled next; it runs from 2 up to 6.
    /// </summary>
    int imgNumber = 2;
    /// <summary>
    /// Relies on the landings arriving in index order, so the particle appears on the button that
    /// just landed. After the fourth call, imgNumber goes 2, 3, 4, 5 and reaches 6, and only the
    /// first step button is enabled.
    /// </summary>
    void Buttons_Coming_Ending()
    {
        GameObject particle = Instantiate(Particles3, Arrays[imgNumber].transform.position, Quaternion.identity);
        particle.GetComponent<Renderer>().sortingOrder = 100;
        imgNumber++;
        if (imgNumber == 6)
        {
            Arrays[2].GetComponent<tk2dButton>().enabled = true;
            Arrays[2].AddComponent<PlayButtonTween>();
        }
    }


    /// <summary>
    /// First step: Arrays[2] is frozen, set spinning and disabled. Then Arrays[6] drops to its
    /// Awake position, where the per-car damage object set in Start becomes relevant.
    /// </summary>
    void Button1()
    {
        iTween.Stop(Arrays[2]);
        GameObject.Find("button1").AddComponent<Rotation1>();
        GameObject.Find("button1").GetComponent<tk2dButton>().enabled = false;
        GameObject particle = Instantiate(Particles2, GameObject.Find("button1").transform.position, Quaternion.identity);
        particle.GetComponent<Renderer>().sortingOrder = 100;
        iTween.MoveTo(Arrays[6], iTween.Hash(
            "Position", ArrayPosition[6].transform.position
            , "time", 2f
            , "delay", 1f
            , "easetype", iTween.EaseType.easeOutBounce
            , "oncomplete", "not"
            , "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Second step: engine_circle grows to full scale, and on completion Tool22 brings tool2 in.
    /// </summary>
    void Button2()
    {
        iTween.Stop(Arrays[3]);
        GameObject.Find("button2").AddComponent<Rotation1>();
        GameObject.Find("button2").GetComponent<tk2dButton>().enabled = false;
        GameObject particle1 = Instantiate(Particles2, GameObject.Find("button2").transform.position, Quaternion.identity);
        particle1.GetComponent<Renderer>().sortingOrder = 100;

        GameObject particle2 = Instantiate(Particles1, GameObject.Find("engine_circle").transform.position, Quaternion.identity);
        particle2.GetComponent<Renderer>().sortingOrder = 100;
        GameObject particle3 = Instantiate(Particles4, GameObject.Find("engine_circle").transform.position, Quaternion.identity);
        particle3.GetComponent<Renderer>().sortingOrder = 100;

        iTween.ScaleTo(GameObject.Find("engine_circle"), iTween.Hash(
            "scale", new Vector3(1f, 1f, 1f)
            , "time", 2f
            , "delay", 1f
            , "easetype", iTween.EaseType.easeOutBounce
            , "oncomplete", "Tool22"
            , "oncompletetarget", gameObject));


    }

    /// <summary>
    /// Third step: the wire dialog drops to its anchor, and wireDialogButtonAction then opens the
    /// wire area for input.
    /// </summary>
    void Button3()
    {
        iTween.Stop(Arrays[4]);
        GameObject.Find("button3").AddComponent<Rotation1>();
        GameObject.Find("button3").GetComponent<tk2dButton>().enabled = false;
        GameObject particle = Instantiate(Particles2, GameObject.Find("button3").transform.position, Quaternion.identity);
        particle.GetComponent<Renderer>().sortingOrder = 100;
        iTween.MoveTo(GameObject.Find("WireRepairDialog"), iTween.Hash(
            "Position", GameObject.Find("WireRepairDialog_position").transform.position
            , "time", 2f
            , "delay", 1f
            , "easetype", iTween.EaseType.easeOutBounce
            , "oncomplete", "wireDialogButtonAction"
            , "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Fourth step: battery_circle grows, and on completion Tool4_Coming brings tool4 in.
    /// </summary>
    void Button4()
    {
        iTween.Stop(Arrays[5]);
        GameObject.Find("button4").AddComponent<Rotation1>();
        GameObject.Find("button4").GetComponent<tk2dButton>().enabled = false;
        GameObject particle1 = Instantiate(Particles2, GameObject.Find("button4").transform.position, Quaternion.identity);
        particle1.GetComponent<Renderer>().sortingOrder = 100;
        GameObject particle2 = Instantiate(Particles1, GameObject.Find("battery_circle").transform.position, Quaternion.identity);
        particle2.GetComponent<Renderer>().sortingOrder = 100;
        GameObject particle3 = Instantiate(Particles4, GameObject.Find("battery_circle").transform.position, Quaternion.identity);
        particle3.GetComponent<Renderer>().sortingOrder = 100;

        iTween.ScaleTo(GameObject.Find("battery_circle"), iTween.Hash(
            "scale", new Vector3(1, 1, 1)
            , "time", 2f
            , "delay", 1f
            , "easetype", iTween.EaseType.easeOutBounce
            , "oncomplete", "Tool4_Coming"
            , "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Finishes step 1. It awards a coin and sends tool1 off to x = -10, and its completion enables
    /// the second button.
    /// </summary>
    public void Tool1()
    {
        if (Coin_Score)
        {
            GameObject coin = Instantiate(Coin_Score, ImageArray[0].transform.position, Quaternion.identity);
            coin.GetComponent<Renderer>().sortingOrder = 100;
        }

        // green_Img3 only ever rises through the step marks 0.2, 0.4, 0.6 and 1.0, so replaying an
        // earlier step never lowers the saved value under "green_image3".
        if (GameManager.Instance.green_Img3 < 0.2f)
        {
            GameManager.Instance.green_Img3 = 0.2f;
            PlayerPrefs.SetFloat ("green_image3", GameManager.Instance.green_Img3);
        }

        GameObject particle1 = Instantiate(Particles1, GameObject.Find("engine_circle").transform.position, Quaternion.identity);
        particle1.GetComponent<Renderer>().sortingOrder = 100;
        GameObject particle2 = Instantiate(Particles4, GameObject.Find("engine_circle").transform.position, Quaternion.identity);
        particle2.GetComponent<Renderer>().sortingOrder = 100;
        GameObject.Find("tool1_sound").GetComponent<AudioSource>().Stop();
        GameObject.Find("tool1").GetComponent<tk2dSpriteAnimator>().Stop();
        iTween.MoveTo(GameObject.Find("tool1"), iTween.Hash(
            "x", -10f
            , "time", 2f
            , "delay", 1f
            , "easetype", iTween.EaseType.easeInBack
            , "oncomplete", "Enable_Button2"
            , "oncompletetarget", gameObject));

       
    }

    void Enable_Button2()
    {
        Arrays[3].GetComponent<tk2dButton>().enabled = true;
        Arrays[3].AddComponent<PlayButtonTween>();
    }

    /// <summary>
    /// Called repeatedly while tool2 is used. Each call lowers both engine alphas by 0.008, but
    /// only engine1's alpha is tested; from 1 that takes about 125 calls. RGB is forced to white on
    /// each call.
    /// </summary>
    public void Tool2()
    {

        if (GameObject.Find("engine1").transform.GetComponent<SpriteRenderer>().color.a > 0)
        {
            GameObject.Find("engine1").transform.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (GameObject.Find("engine1").transform.GetComponent<SpriteRenderer>().color.a - 0.008f));
            GameObject.Find("engine2").transform.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (GameObject.Find("engine2").transform.GetComponent<SpriteRenderer>().color.a - 0.008f));



        }
        else
        {
            if (Coin_Score)
            {
                GameObject coin = Instantiate(Coin_Score, ImageArray[0].transform.position, Quaternion.identity);
                coin.GetComponent<Renderer>().sortingOrder = 100;


            }

            GameObject particle1 = Instantiate(Particles1, GameObject.Find("engine_circle").transform.position, Quaternion.identity);
            particle1.GetComponent<Renderer>().sortingOrder = 100;
            GameObject particle2 = Instantiate(Particles4, GameObject.Find("engine_circle").transform.position, Quaternion.identity);
            particle2.GetComponent<Renderer>().sortingOrder = 100;


            // Removing Drag4 leaves tool2 without that component before it flies off.
            Destroy(GameObject.Find("tool2").GetComponent<Drag4>());

            GameObject.Find("tool2_sound").GetComponent<AudioSource>().Stop();
            GameObject.Find("dust_gun_particles").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 100;
            GameObject.Find("dust_gun_particles").GetComponent<ParticleSystem>().Stop();



            // Tool2 leaving triggers Tool222, which brings the oil bottle to the same anchor tool2
            // used.
            iTween.MoveTo(GameObject.Find("tool2"), iTween.Hash(
                "x", -10f
                , "time", 2f
                , "delay", 1f
                , "easetype", iTween.EaseType.easeInBack
                , "oncomplete", "Tool222"
                , "oncompletetarget", gameObject));

        }
    }

    /// <summary>
    /// Plays the completion sound and brings tool2 to tool2_position.
    /// </summary>
    void Tool22()
    {
        GameObject.Find("task_complete_sound").GetComponent<AudioSource>().Play();

        iTween.MoveTo(GameObject.Find("tool2"), iTween.Hash(
            "Position", GameObject.Find("tool2_position").transform.position
            , "time", 2f
            , "delay", 1f
            , "easetype", iTween.EaseType.easeOutBounce
            , "oncomplete", "not"
            , "oncompletetarget", gameObject));
    }

    /// <summary>
    /// No delay here, so the bottle starts moving as soon as tool2 has left.
    /// </summary>
    void Tool222()
    {
        iTween.MoveTo(GameObject.Find("oil_bottle"), iTween.Hash(
            "Position", GameObject.Find("tool2_position").transform.position
            , "time", 2f
            , "delay", 0f
            , "easetype", iTween.EaseType.easeOutBounce
            , "oncomplete", "not"
            , "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Starts the oil pour and schedules Tool22222 by name 3 seconds later to end it.
    /// </summary>
    public void Tool2222()
    {
        GameObject.Find("oil_drops").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 100;
        GameObject.Find("oil_drops").GetComponent<ParticleSystem>().Play();
        GameObject.Find("water_drops_sound").GetComponent<AudioSource>().Play();

        Invoke("Tool22222", 3f);
    }

    /// <summary>
    /// Ends the pour: drops and sound stop, and the bottle is put away.
    /// </summary>
    void Tool22222()
    {
        if (Coin_Score)
        {
            GameObject coin = Instantiate(Coin_Score, ImageArray[0].transform.position, Quaternion.identity);
            coin.GetComponent<Renderer>().sortingOrder = 100;


        }

        GameObject particle1 = Instantiate(Particles1, GameObject.Find("engine_circle").transform.position, Quaternion.identity);
        particle1.GetComponent<Renderer>().sortingOrder = 100;
        GameObject particle2 = Instantiate(Particles4, GameObject.Find("engine_circle").transform.position, Quaternion.identity);
        particle2.GetComponent<Renderer>().sortingOrder = 100;
       

        GameObject.Find("water_drops_sound").GetComponent<AudioSource>().Stop();
        GameObject.Find("oil_drops").GetComponent<ParticleSystem>().Stop();


        // The bottle rotates upright from 1 s to 3 s; the move off has a 3 s delay, so it starts
        // only after the rotation ends.
        iTween.RotateTo(GameObject.Find("oil_bottle"), iTween.Hash(
          "z", 0f
          , "time", 2f
          , "delay", 1f
          , "easetype", iTween.EaseType.easeInBack
          , "oncomplete", "not"
          , "oncompletetarget", gameObject));

        iTween.MoveTo(GameObject.Find("oil_bottle"), iTween.Hash(
         "x", -10f
         , "time", 2f
         , "delay", 3f
         , "easetype", iTween.EaseType.easeInBack
         , "oncomplete", "Tool222222"
         , "oncompletetarget", gameObject));

    }

    /// <summary>
    /// Finishes step 2. It raises progress to 0.4, shrinks engine_circle away, and its completion
    /// enables the third button.
    /// </summary>
    void Tool222222()
    {
        if (Coin_Score)
        {
            GameObject coin = Instantiate(Coin_Score, ImageArray[0].transform.position, Quaternion.identity);
            coin.GetComponent<Renderer>().sortingOrder = 100;


        }

        if (GameManager.Instance.green_Img3 < 0.4f)
        {
            GameManager.Instance.green_Img3 = 0.4f;
            PlayerPrefs.SetFloat ("green_image3", GameManager.Instance.green_Img3);
        }

        GameObject particle1 = Instantiate(Particles1, GameObject.Find("engine_circle").transform.position, Quaternion.identity);
        particle1.GetComponent<Renderer>().sortingOrder = 100;
        GameObject particle2 = Instantiate(Particles4, GameObject.Find("engine_circle").transform.position, Quaternion.identity);
        particle2.GetComponent<Renderer>().sortingOrder = 100;


        iTween.ScaleTo(GameObject.Find("engine_circle"), iTween.Hash(
            "scale", new Vector3(0, 0, 0)
            , "time", 2f
            , "delay", 1f
            , "easetype", iTween.EaseType.easeOutBounce
            , "oncomplete", "Enable_Button3"
            , "oncompletetarget", gameObject));

    }

    /// <summary>
    /// Unlocks the third step button and adds PlayButtonTween to it.
    /// </summary>
    void Enable_Button3()
    {
        Arrays[4].GetComponent<tk2dButton>().enabled = true;
        Arrays[4].AddComponent<PlayButtonTween>();
    }

    /// <summary>
    /// Runs when the wire dialog has landed; enabling the collider here keeps wire input closed
    /// during the drop.
    /// </summary>
    void wireDialogButtonAction()
    {
        GameObject particle1 = Instantiate(Particles1, GameObject.Find("WireRepairDialog").transform.position, Quaternion.identity);
        particle1.GetComponent<Renderer>().sortingOrder = 100;
        GameObject particle2 = Instantiate(Particles4, GameObject.Find("WireRepairDialog").transform.position, Quaternion.identity);
        particle2.GetComponent<Renderer>().sortingOrder = 100;
        GameObject.Find("wiresBase").GetComponent<BoxCollider2D>().enabled = true;
    }


    void wireDialogButtonAction2()
    {
    }

    /// <summary>
    /// Finishes step 3. It raises progress to 0.6, removes WireDrag from wiresBase, and raises the
    /// dialog.
    /// </summary>
    public void wireDialogAction()
    {
        if (Coin_Score)
        {
            GameObject coin = Instantiate(Coin_Score, ImageArray[0].transform.position, Quaternion.identity);
            coin.GetComponent<Renderer>().sortingOrder = 100;
        }

        if (GameManager.Instance.green_Img3 < 0.6f)
        {
            GameManager.Instance.green_Img3 = 0.6f;
            PlayerPrefs.SetFloat ("green_image3", GameManager.Instance.green_Img3);
        }
        

        Destroy(GameObject.Find("wiresBase").GetComponent<WireDrag>());

        GameObject particle1 = Instantiate(Particles1, GameObject.Find("WireRepairDialog").transform.position, Quaternion.identity);
        particle1.GetComponent<Renderer>().sortingOrder = 100;
        GameObject particle2 = Instantiate(Particles4, GameObject.Find("WireRepairDialog").transform.position, Quaternion.identity);
        particle2.GetComponent<Renderer>().sortingOrder = 100;

        // Moves to local y 6.67 with no "time" given, so iTween's default duration applies; on
        // completion the fourth button is enabled.
        iTween.MoveTo(GameObject.Find("WireRepairDialog"), iTween.Hash(
           "y", 6.67f
           , "EaseType", iTween.EaseType.easeInBack
           , "islocal", true
           , "delay", 0.1f
           , "oncomplete", "Enable_Button4"
          , "oncompletetarget", gameObject));

    }

    /// <summary>
    /// Unlocks the fourth step button and adds PlayButtonTween to it.
    /// </summary>
    void Enable_Button4()
    {
        Arrays[5].GetComponent<tk2dButton>().enabled = true;
        Arrays[5].AddComponent<PlayButtonTween>();
    }

    /// <summary>
    /// Brings tool4 to the same anchor tool2 used in step 2.
    /// </summary>
    public void Tool4_Coming()
    {
        GameObject.Find("task_complete_sound").GetComponent<AudioSource>().Play();

        iTween.MoveTo(GameObject.Find("tool4"), iTween.Hash(
            "Position", GameObject.Find("tool2_position").transform.position
            , "time", 2f
            , "delay", 1f
            , "easetype", iTween.EaseType.easeOutBounce
            , "oncomplete", "not"
            , "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Same fade scheme as Tool2: each call lowers battery1 to battery4 by 0.008 while battery1's
    /// alpha is above 0, then finishes and sends tool4 away.
    /// </summary>
    public void Tool4()
    {
        if (GameObject.Find("battery1").transform.GetComponent<SpriteRenderer>().color.a > 0)
        {
            GameObject.Find("battery1").transform.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (GameObject.Find("battery1").transform.GetComponent<SpriteRenderer>().color.a - 0.008f));
            GameObject.Find("battery2").transform.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (GameObject.Find("battery2").transform.GetComponent<SpriteRenderer>().color.a - 0.008f));
            GameObject.Find("battery3").transform.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (GameObject.Find("battery3").transform.GetComponent<SpriteRenderer>().color.a - 0.008f));
            GameObject.Find("battery4").transform.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, (GameObject.Find("battery4").transform.GetComponent<SpriteRenderer>().color.a - 0.008f));
        }
        else
        {
            if (Coin_Score)
            {
                GameObject coin = Instantiate(Coin_Score, ImageArray[0].transform.position, Quaternion.identity);
                coin.GetComponent<Renderer>().sortingOrder = 100;
            }

           
            GameObject particle1 = Instantiate(Particles1, GameObject.Find("battery").transform.position, Quaternion.identity);
            particle1.GetComponent<Renderer>().sortingOrder = 100;
            GameObject particle2 = Instantiate(Particles4, GameObject.Find("battery").transform.position, Quaternion.identity);
            particle2.GetComponent<Renderer>().sortingOrder = 100;

            Destroy(GameObject.Find("tool4").GetComponent<Drag4>());
            

            // tool4 uses tool2's sound source, so that is the one stopped here.
            GameObject.Find("tool2_sound").GetComponent<AudioSource>().Stop();

            GameObject.Find("dust_gun_particles1").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 100;
            GameObject.Find("dust_gun_particles1").GetComponent<ParticleSystem>().Stop();

            iTween.MoveTo(GameObject.Find("tool4"), iTween.Hash(
                "x", -10f
                , "time", 2f
                , "delay", 1f
                , "easetype", iTween.EaseType.easeInBack
                , "oncomplete", "Tool44"
                , "oncompletetarget", gameObject));

        }
    }

    /// <summary>
    /// The four tools land at 3, 4, 5 and 6 s. Only the last has a real callback, and because it
    /// also starts last with the same 2 s duration, Tool444 runs after all four are in place.
    /// </summary>
    void Tool44()
    {
        iTween.MoveTo(GameObject.Find("tool33"), iTween.Hash(
            "Position", GameObject.Find("tool33_position").transform.position
            , "time", 2f
            , "delay", 1f
            , "easetype", iTween.EaseType.easeOutBounce
            , "oncomplete", "not"
            , "oncompletetarget", gameObject));


        iTween.MoveTo(GameObject.Find("tool333"), iTween.Hash(
          "Position", GameObject.Find("tool333_position").transform.position
          , "time", 2f
          , "delay", 2f
          , "easetype", iTween.EaseType.easeOutBounce
          , "oncomplete", "not"
          , "oncompletetarget", gameObject));


        iTween.MoveTo(GameObject.Find("tool3333"), iTween.Hash(
         "Position", GameObject.Find("tool3333_position").transform.position
         , "time", 2f
         , "delay", 3f
         , "easetype", iTween.EaseType.easeOutBounce
         , "oncomplete", "not"
         , "oncompletetarget", gameObject));



        iTween.MoveTo(GameObject.Find("tool33333"), iTween.Hash(
           "Position", GameObject.Find("tool33333_position").transform.position
           , "time", 2f
           , "delay", 4f
           , "easetype", iTween.EaseType.easeOutBounce
           , "oncomplete", "Tool444"
           , "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Tool444 through Tool4443 move the four holes one after another, 1 s each, with each
    /// completion starting the next hole.
    /// </summary>
    void Tool444()
    {
        GameObject particle = Instantiate(Particles2, GameObject.Find("hole11").transform.position, Quaternion.identity);
        particle.GetComponent<Renderer>().sortingOrder = 100;

        iTween.MoveTo(GameObject.Find("hole11"), iTween.Hash(
         "Position", GameObject.Find("hole11_position").transform.position
         , "time", 1f
         , "delay", 0f
         , "easetype", iTween.EaseType.easeInBack
         , "oncomplete", "Tool4441"
         , "oncompletetarget", gameObject));
    }

    void Tool4441()
    {
        GameObject particle = Instantiate(Particles2, GameObject.Find("hole22").transform.position, Quaternion.identity);
        particle.GetComponent<Renderer>().sortingOrder = 100;

        iTween.MoveTo(GameObject.Find("hole22"), iTween.Hash(
        "Position", GameObject.Find("hole22_position").transform.position
        , "time", 1f
        , "delay", 0f
        , "easetype", iTween.EaseType.easeInBack
        , "oncomplete", "Tool4442"
        , "oncompletetarget", gameObject));
    }

    void Tool4442()
    {
        GameObject particle = Instantiate(Particles2, GameObject.Find("hole33").transform.position, Quaternion.identity);
        particle.GetComponent<Renderer>().sortingOrder = 100;

        iTween.MoveTo(GameObject.Find("hole33"), iTween.Hash(
        "Position", GameObject.Find("hole33_position").transform.position
        , "time", 1f
        , "delay", 0f
        , "easetype", iTween.EaseType.easeInBack
        , "oncomplete", "Tool4443"
        , "oncompletetarget", gameObject));
    }

    void Tool4443()
    {
        GameObject particle = Instantiate(Particles2, GameObject.Find("hole44").transform.position, Quaternion.identity);
        particle.GetComponent<Renderer>().sortingOrder = 100;

        iTween.MoveTo(GameObject.Find("hole44"), iTween.Hash(
        "Position", GameObject.Find("hole44_position").transform.position
        , "time", 1f
        , "delay", 0f
        , "easetype", iTween.EaseType.easeInBack
        , "oncomplete", "Tool4444"
        , "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Starts four water streams with sound and schedules Tool4445 by name 5 seconds later to stop
    /// them.
    /// </summary>
    void Tool4444()
    {
        GameObject.Find("water_drops_sound").GetComponent<AudioSource>().Play();
        GameObject.Find("water_drops1").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 100;
        GameObject.Find("water_drops1").GetComponent<ParticleSystem>().Play();

        GameObject.Find("water_drops2").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 100;
        GameObject.Find("water_drops2").GetComponent<ParticleSystem>().Play();

        GameObject.Find("water_drops3").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 100;
        GameObject.Find("water_drops3").GetComponent<ParticleSystem>().Play();


        GameObject.Find("water_drops4").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 100;
        GameObject.Find("water_drops4").GetComponent<ParticleSystem>().Play();

        Invoke("Tool4445", 5f);
    }

    /// <summary>
    /// Stops the water and sends the four tools off with the same 1 to 4 s stagger. Only the last
    /// tool's completion continues the chain.
    /// </summary>
    void Tool4445()
    {
        GameObject.Find("water_drops_sound").GetComponent<AudioSource>().Stop();
        GameObject.Find("water_drops1").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 100;
        GameObject.Find("water_drops1").GetComponent<ParticleSystem>().Stop();

        GameObject.Find("water_drops2").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 100;
        GameObject.Find("water_drops2").GetComponent<ParticleSystem>().Stop();

        GameObject.Find("water_drops3").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 100;
        GameObject.Find("water_drops3").GetComponent<ParticleSystem>().Stop();


        GameObject.Find("water_drops4").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 100;
        GameObject.Find("water_drops4").GetComponent<ParticleSystem>().Stop();

        GameObject particle1 = Instantiate(Particles1, GameObject.Find("battery").transform.position, Quaternion.identity);
        particle1.GetComponent<Renderer>().sortingOrder = 100;

        GameObject particle2 = Instantiate(Particles4, GameObject.Find("battery").transform.position, Quaternion.identity);
        particle2.GetComponent<Renderer>().sortingOrder = 100;

        



        iTween.MoveTo(GameObject.Find("tool33"), iTween.Hash(
           "x", -10f
           , "time", 2f
           , "delay", 1f
           , "easetype", iTween.EaseType.easeInBack
           , "oncomplete", "not"
           , "oncompletetarget", gameObject));


        iTween.MoveTo(GameObject.Find("tool333"), iTween.Hash(
          "x", -10f
          , "time", 2f
          , "delay", 2f
          , "easetype", iTween.EaseType.easeInBack
          , "oncomplete", "not"
          , "oncompletetarget", gameObject));


        iTween.MoveTo(GameObject.Find("tool3333"), iTween.Hash(
         "x", -10f
         , "time", 2f
         , "delay", 3f
         , "easetype", iTween.EaseType.easeInBack
         , "oncomplete", "not"
         , "oncompletetarget", gameObject));



        iTween.MoveTo(GameObject.Find("tool33333"), iTween.Hash(
           "x", -10f
           , "time", 2f
           , "delay", 4f
           , "easetype", iTween.EaseType.easeInBack
           , "oncomplete", "Tool4446"
           , "oncompletetarget", gameObject));
    }

    /// <summary>
    /// All four holes move together with equal delay and duration, so hole44's completion alone
    /// marks the end of the group.
    /// </summary>
    void Tool4446()
    {
        iTween.MoveTo(GameObject.Find("hole11"), iTween.Hash(
         "Position", GameObject.Find("hole111").transform.position
         , "time", 2f
         , "delay", 1f
         , "easetype", iTween.EaseType.easeOutBounce
         , "oncomplete", "not"
         , "oncompletetarget", gameObject));

        iTween.MoveTo(GameObject.Find("hole22"), iTween.Hash(
         "Position", GameObject.Find("hole222").transform.position
         , "time", 2f
         , "delay", 1f
         , "easetype", iTween.EaseType.easeOutBounce
         , "oncomplete", "not"
         , "oncompletetarget", gameObject));

        iTween.MoveTo(GameObject.Find("hole33"), iTween.Hash(
         "Position", GameObject.Find("hole333").transform.position
         , "time", 2f
         , "delay", 1f
         , "easetype", iTween.EaseType.easeOutBounce
         , "oncomplete", "not"
         , "oncompletetarget", gameObject));

        iTween.MoveTo(GameObject.Find("hole44"), iTween.Hash(
         "Position", GameObject.Find("hole444").transform.position
         , "time", 2f
         , "delay", 1f
         , "easetype", iTween.EaseType.easeOutBounce
         , "oncomplete", "Tool4447"
         , "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Finishes step 4. It raises progress to 1.0 and shrinks battery_circle, whose completion runs
    /// Complete_Scene.
    /// </summary>
    void Tool4447()
    {
        if (Coin_Score)
        {
            GameObject coin = Instantiate(Coin_Score, ImageArray[0].transform.position, Quaternion.identity);
            coin.GetComponent<Renderer>().sortingOrder = 100;


        }

        if (GameManager.Instance.green_Img3 < 1f)
        {
            GameManager.Instance.green_Img3 = 1f;
            PlayerPrefs.SetFloat ("green_image3", GameManager.Instance.green_Img3);
        }

        GameObject particle1 = Instantiate(Particles1, GameObject.Find("battery").transform.position, Quaternion.identity);
        particle1.GetComponent<Renderer>().sortingOrder = 100;
        GameObject particle2 = Instantiate(Particles4, GameObject.Find("battery").transform.position, Quaternion.identity);
        particle2.GetComponent<Renderer>().sortingOrder = 100;



        iTween.ScaleTo(GameObject.Find("battery_circle"), iTween.Hash(
      "scale", new Vector3(0, 0, 0)
      , "time", 2f
      , "delay", 1f
      , "easetype", iTween.EaseType.easeOutBounce
      , "oncomplete", "Complete_Scene"
      , "oncompletetarget", gameObject));
    }



    /// <summary>
    /// Spawns one coin at the car; unlike other coins, its sorting order is left as the prefab's.
    /// </summary>
    void coin_speed()
    {
        if (Coin_Score)
        {
            Instantiate(Coin_Score, GameObject.Find("car1").transform.position, Quaternion.identity);
        }
    }

    /// <summary>
    /// Sets tire1, tire2 and tire3 spinning with Rotation1.
    /// </summary>
    void ImageEffects()
    {
        GameObject.Find("tire1").AddComponent<Rotation1>();
        GameObject.Find("tire2").AddComponent<Rotation1>();
        GameObject.Find("tire3").AddComponent<Rotation1>();

    }

    /// <summary>
    /// Schedules coin_speed at 0, 0.1, 0.2 and so on up to just under 3 s, about 30 coins. The
    /// float step gathers rounding error, so the exact count depends on how the sum lands near 3.
    /// </summary>
    void Complete_Scene()
    {
        for (float i = 0; i < 3f; i += 0.1f)
        {
            Invoke("coin_speed", i);
        }

        iTween.MoveTo(Arrays[0], iTween.Hash(
            "Position", ArrayPosition[0].transform.position
            , "time", 1f
            , "delay", 0f
            , "easetype", iTween.EaseType.easeOutBounce
            , "oncomplete", "Complete_Scene1"
            , "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Marks the next button's landing at its recorded position.
    /// </summary>
    void Complete_Scene1()
    {
        GameObject particle = Instantiate(Particles3, ArrayPosition[0].transform.position, Quaternion.identity);
        particle.GetComponent<Renderer>().sortingOrder = 100;
    }

    /// <summary>
    /// The press effect plays for 2 seconds before Next_Scene loads the next level.
    /// </summary>
    void Button_Next()
    {
        GameObject particle = Instantiate(Particles2, Arrays[0].transform.position, Quaternion.identity);
        particle.GetComponent<Renderer>().sortingOrder = 100;
        Invoke("Next_Scene", 2f);
    }

    void Next_Scene()
    {
        // Loads by build index, not by scene name.
        Application.LoadLevel(Level_Number_Next);
    }

    /// <summary>
    /// Same delay pattern as Button_Next, leading to Back_Scene and Level_Number_Back.
    /// </summary>
    void Button_Back()
    {
        GameObject particle = Instantiate(Particles2, Arrays[1].transform.position, Quaternion.identity);
        particle.GetComponent<Renderer>().sortingOrder = 100;
        Invoke("Back_Scene", 2f);

    }

    void Back_Scene() {
        Application.LoadLevel(Level_Number_Back);
    }
}
