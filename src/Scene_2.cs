/*
 * Drives one scene. Awake copies saved progress flags from PlayerPrefs into GameManager and uses
 * two of them to hide the welding spot and the dust sprite. The public button methods start iTween
 * animations. Each dryer button runs a two-leg move whose completion callbacks chain out and back.
 * At the end it awards a coin and progress once, guarded by a saved flag that is then rewritten so
 * later runs give nothing.
 */
using UnityEngine;

public class Scene_2 : MonoBehaviour {

    // Use this for initialization
    public GameObject cloud_pop_up;
    private bool pop_on_off;
    private bool spiner_pop_on_off;
    public GameObject wire_box_attach;
    public GameObject spiner_pop_up;
    public GameObject wellding_spot;
    public GameObject Particles1,Particles2,Particles3,Particles4;
    public GameObject Coin_Score;
    public GameObject dust_layer;
    void Awake()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so on a first run every
        // flag starts at 0.
        GameManager.Instance.green_image1_2f = PlayerPrefs.GetInt("green_image1_2f");
        GameManager.Instance.green_image1_4f = PlayerPrefs.GetInt("green_image1_4f");
        GameManager.Instance.green_image1_6f = PlayerPrefs.GetInt("green_image1_6f");
        GameManager.Instance.green_image1_8f = PlayerPrefs.GetInt("green_image1_8f");
        GameManager.Instance.green_image1_10f = PlayerPrefs.GetInt("green_image1_10f");

        GameManager.Instance.green_image2_2f = PlayerPrefs.GetInt("green_image2_2f");
        GameManager.Instance.green_image2_4f = PlayerPrefs.GetInt("green_image2_4f");
        GameManager.Instance.green_image2_6f = PlayerPrefs.GetInt("green_image2_6f");
        GameManager.Instance.green_image2_8f = PlayerPrefs.GetInt("green_image2_8f");
        GameManager.Instance.green_image2_10f = PlayerPrefs.GetInt("green_image2_10f");

        GameManager.Instance.green_image3_2f = PlayerPrefs.GetInt("green_image3_2f");
        GameManager.Instance.green_image3_4f = PlayerPrefs.GetInt("green_image3_4f");
        GameManager.Instance.green_image3_6f = PlayerPrefs.GetInt("green_image3_6f");
        GameManager.Instance.green_image3_8f = PlayerPrefs.GetInt("green_image3_8f");
        GameManager.Instance.green_image3_10f = PlayerPrefs.GetInt("green_image3_10f");

        GameManager.Instance.green_image4_2f = PlayerPrefs.GetInt("green_image4_2f");
        GameManager.Instance.green_image4_4f = PlayerPrefs.GetInt("green_image4_4f");
        GameManager.Instance.green_image4_6f = PlayerPrefs.GetInt("green_image4_6f");
        GameManager.Instance.green_image4_8f = PlayerPrefs.GetInt("green_image4_8f");
        GameManager.Instance.green_image4_10f = PlayerPrefs.GetInt("green_image4_10f");

        GameManager.Instance.fill_amount_wire_frame_circle = PlayerPrefs.GetFloat("wireframe_current_value");
        // The welding spot is hidden only when the stored value is exactly 22. Any other value,
        // including the 0 of a first run, shows it.
        if (PlayerPrefs.GetInt("green_image3_2f") == 22)
        {
            wellding_spot.SetActive(false);
        }
        else
        {
            wellding_spot.SetActive(true);
        }

        // The dust sprite follows the same rule, read from a different key: only 22 hides it.
        if (PlayerPrefs.GetInt("green_image1_2f") == 22)
        {
            dust_layer.GetComponent<SpriteRenderer>().enabled=false;
        }
        else
        {
            dust_layer.GetComponent<SpriteRenderer>().enabled = true;
        }
        
    }
    void Start()
    {
    }
    void Update()
    {
 
    }
    
    public void Wire_Button()
    {
        // pop_on_off starts false, so the first press runs the scale branch and the next one adds
        // the pop-up component. Presses then alternate, and every second press adds another
        // instance of that component.
        if (pop_on_off == true)
        {
            wire_box_attach.AddComponent<Enable_PopUp_Without_Rotation>();
            pop_on_off = false;
        }
        else
        {
            // Scales this object, not wire_box_attach, to two thirds over 1 s.
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.6666667, "y", 0.6666667, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.linear, "oncomplete", "not", "oncompletetarget", gameObject));
            pop_on_off = true;
        }      
        
    }
    public void Dryer_Button()
    {
        // Hides the pop-up at once by setting its scale to zero, and resets the shared timer in
        // GameManager.
        if (cloud_pop_up)
        {
            cloud_pop_up.transform.localScale = Vector3.zero;
            GameManager.Instance.cloud_pop_up_timer = 0f;
        }
        // Find looks up the name on every call and sees only active objects, so a missing or
        // inactive Dryer_Animation throws here.
        GameObject.Find("Dryer_Animation").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("Dryer_Animation").GetComponent<Animator>().enabled = true;

        // The first leg takes 2 s to reach 2nd_dryer_position. Complete_Dryer then sends the dryer
        // back for another 2 s, so it runs about 4 s before Complete_Dryer1.
        iTween.MoveTo(GameObject.Find("Dryer_Animation"), iTween.Hash
            ("position", (GameObject.Find("2nd_dryer_position")).transform.position, "time", 2f, "delay", 0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "oncomplete", "Complete_Dryer", "oncompletetarget", gameObject));
        // Fades bubbles_soup to transparent over 1 s while the dryer moves.
        iTween.ColorTo(GameObject.Find("bubbles_soup"), iTween.Hash("a",0f,"time",1f,"delay",0f,"oncomplete","not","oncompletetarget",gameObject));

    }
    void Complete_Dryer()
    {
        iTween.MoveTo(GameObject.Find("Dryer_Animation"), iTween.Hash
            ("position", (GameObject.Find("1s_dryer_position")).transform.position, "time",2f, "delay", 0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "onstart", "Start_Test", "onstarttarget", gameObject, "oncomplete", "Complete_Dryer1", "oncompletetarget", gameObject));
    }
    void Complete_Dryer1()
    {
        Instantiate(Particles1, GameObject.Find("car1").transform.position, Quaternion.identity);
        GameObject.Find("Dryer_Animation").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("Dryer_Animation").GetComponent<Animator>().enabled = false;
        // The award check reads PlayerPrefs, not GameManager. A value of 0 (never saved) or 6
        // passes, and writing 66 below makes every later run fail the check.
        if ((PlayerPrefs.GetInt("green_image1_6f") == 6) || (PlayerPrefs.GetInt("green_image1_6f") == 0))
        {
            GameManager.Instance.green_image1_6f = 66;
            Instantiate(Coin_Score, GameObject.Find("car1").transform.position, Quaternion.identity);
            // The limit is checked before adding, so green_Img1 can pass 1: 0.4 becomes 0.6, but
            // 0.9 becomes 1.1.
            if (GameManager.Instance.green_Img1 < 1)
            {
                GameManager.Instance.green_Img1 = GameManager.Instance.green_Img1 + 0.2f;
            }
            // Both values are written together, so the progress step and its guard flag stay in
            // step.
            PlayerPrefs.SetFloat("green_image1", GameManager.Instance.green_Img1);
            PlayerPrefs.SetInt("green_image1_6f", GameManager.Instance.green_image1_6f);
        }
    }
    public void Dryer_Button1()
    {
        if (cloud_pop_up)
        {
            cloud_pop_up.transform.localScale = Vector3.zero;
            GameManager.Instance.cloud_pop_up_timer = 0f;
        }
        GameObject.Find("Dryer_Animation1").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("Dryer_Animation11").GetComponent<SpriteRenderer>().enabled = true;
        // Only the sprite of Dryer_Animation11 is turned on; the animator that runs is the one on
        // Dryer_Animation1.
        GameObject.Find("Dryer_Animation1").GetComponent<Animator>().enabled = true;

        // Only the x coordinate is tweened, so Dryer_Animation11 keeps its y and z while it slides
        // to the marker's x and back.
        iTween.MoveTo(GameObject.Find("Dryer_Animation11"), iTween.Hash
            ("x", (GameObject.Find("2nd_dryer_position")).transform.position.x, "time", 2f, "delay", 0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none,"onstart", "Start_Test", "onstarttarget", gameObject, "oncomplete", "Complete_Dryer11", "oncompletetarget", gameObject));
       iTween.ColorTo(GameObject.Find("bubbles_soup"), iTween.Hash("a",0f,"time",1f,"delay",0f,"oncomplete","not","oncompletetarget",gameObject));

    }
    void Complete_Dryer11()
    {
        iTween.MoveTo(GameObject.Find("Dryer_Animation11"), iTween.Hash
            ("x", (GameObject.Find("1s_dryer_position")).transform.position.x, "time", 2f, "delay", 0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "onstart", "Start_Test", "onstarttarget", gameObject, "oncomplete", "Complete_Dryer111", "oncompletetarget", gameObject));
    }
    void Complete_Dryer111()
    {
        Instantiate(Particles1, GameObject.Find("car1").transform.position, Quaternion.identity);
        GameObject.Find("Dryer_Animation1").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("Dryer_Animation11").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("Dryer_Animation1").GetComponent<Animator>().enabled = false;
        // This is the same once-only award as the first dryer, with its own key: 0 or 8 passes,
        // and 88 is written.
        if ((PlayerPrefs.GetInt("green_image1_8f") == 8) || (PlayerPrefs.GetInt("green_image1_8f") == 0))
        {
            GameManager.Instance.green_image1_8f = 88;
            Instantiate(Coin_Score, GameObject.Find("car1").transform.position, Quaternion.identity);
            if (GameManager.Instance.green_Img1 < 1)
            {
                GameManager.Instance.green_Img1 = GameManager.Instance.green_Img1 + 0.2f;
            }
            PlayerPrefs.SetFloat("green_image1", GameManager.Instance.green_Img1);
            PlayerPrefs.SetInt("green_image1_8f", GameManager.Instance.green_image1_8f);
        }
    }
}
