/*
 * Drives a vehicle selection screen. Start clears ten color flags and two use flags on
 * GameManager.Instance, loads the coin total from the PlayerPrefs key "coin", makes car 1 the
 * default, and shows as unlocked each of cars 2 to 4 whose PlayerPrefs key equals 1. Buttons1 to
 * Buttons4 form a chain in which each tween's completion calls the next by name, moving car2, car3
 * and car4 into place with a sound at each step. Car1 to Car4 either select a car, charging its
 * price on the first purchase and saving ownership, or, when coins fall short, add Scale_1 to the
 * circle that belongs to that car.
 */
using UnityEngine;

public class Selection_Manue : MonoBehaviour
{
    /// <summary>
    /// Each selecting branch of Car1 to Car4 leaves only the chosen one of these four active.
    /// </summary>
    public GameObject car1, car2, car3, car4;

    public GameObject tk2d;

    void Start()
    {
        GameManager.Instance.color_ative1 = 0;
        GameManager.Instance.color_ative2 = 0;
        GameManager.Instance.color_ative3 = 0;
        GameManager.Instance.color_ative4 = 0;
        GameManager.Instance.color_ative5 = 0;
        GameManager.Instance.color_ative6 = 0;
        GameManager.Instance.color_ative7 = 0;
        GameManager.Instance.color_ative8 = 0;
        GameManager.Instance.color_ative9 = 0;
        GameManager.Instance.color_ative10 = 0;



        tk2d.transform.localPosition = new Vector3(0, 0, -10);
        // GetInt returns 0 for a key never written, so a first run starts with no coins.
        GameManager.Instance.coin_score = PlayerPrefs.GetInt("coin");
        GameManager.Instance.carNumber = 1;
        GameManager.Instance.emojies_use_non = false;
        GameManager.Instance.stickers_use_non = false;

     

        
        // An owned car gets its button's first child shrunk to zero scale and the unlocked
        // selection sprite, the same change Car2 to Car4 make when a car is bought.
        if (PlayerPrefs.GetInt("car2") == 1)
        {
            GameObject.Find("car_button2").transform.GetChild(0).transform.localScale = Vector3.zero;
            GameObject.Find("car_button2").GetComponent<SpriteRenderer>().sprite =
                Resources.Load<Sprite>("selection/2");
        }

        if(PlayerPrefs.GetInt("car3") == 1)
        {
            GameObject.Find("car_button3").transform.GetChild(0).transform.localScale = Vector3.zero;
            GameObject.Find("car_button3").GetComponent<SpriteRenderer>().sprite =
            Resources.Load<Sprite>("selection/3");
        }

        if(PlayerPrefs.GetInt("car4") == 1)
        {
            GameObject.Find("car_button4").transform.GetChild(0).transform.localScale = Vector3.zero;
            GameObject.Find("car_button4").GetComponent<SpriteRenderer>().sprite =
            Resources.Load<Sprite>("selection/4");
        }

        Invoke("AdsShow", 4f);
    }


    void AdsShow()
    {

    }
 

    void Update()
    {

    }

    void Buttons1()
    {
        GameObject.Find("appearingSound").GetComponent<AudioSource>().Play();

        // Waits one second, then bounces car2 to (1.47, 1.41); the completion calls Buttons2,
        // which does the same for car3, then Buttons3 for car4, so one call to Buttons1 runs the
        // whole sequence.
        iTween.MoveTo(GameObject.Find("car2"), iTween.Hash("x", 1.47f, "y", 1.41f, "time", 1f, "delay", 1f,
                                                           "easeType", iTween.EaseType.easeOutBounce, "OnComplete", "Buttons2",
                                                           "OnCompleteTarget", this.gameObject));
    }

    void Buttons2()
    {
        GameObject.Find("appearingSound").GetComponent<AudioSource>().Play();

        iTween.MoveTo(GameObject.Find("car3"), iTween.Hash("x", -2.21f, "y", -1.42f, "time", 1f, "delay", 1f,
                                                          "easeType", iTween.EaseType.easeOutBounce, "OnComplete", "Buttons3",
                                                    "OnCompleteTarget", this.gameObject));
    }

    void Buttons3()
    {
        GameObject.Find("appearingSound").GetComponent<AudioSource>().Play();

        iTween.MoveTo(GameObject.Find("car4"), iTween.Hash("x", 1.420718f, "y", -1.342232f, "time", 1f, "delay", 1f,
                                                          "easeType", iTween.EaseType.easeOutBounce, "OnComplete", "Buttons4",
                                                   "OnCompleteTarget", this.gameObject));
    }

    void Buttons4()
    {
        // End of the chain: plays the sound once more and starts no further tween.
        GameObject.Find("appearingSound").GetComponent<AudioSource>().Play();

    }




    void Car1()
    {
        // A circle gets Scale_0 only when it has none, so repeated taps don't stack copies; Car1
        // needs no coins and reads no PlayerPrefs key.
        if(!GameObject.Find("circle1").GetComponent<Scale_0>())
                    GameObject.Find("circle1").AddComponent<Scale_0>();
        if(!GameObject.Find("circle2").GetComponent<Scale_0>())
                GameObject.Find("circle2").AddComponent<Scale_0>();
        if(! GameObject.Find("circle3").GetComponent<Scale_0>())
                GameObject.Find("circle3").AddComponent<Scale_0>();

        car1.SetActive(true);
        car2.SetActive(false);
        car3.SetActive(false);
        car4.SetActive(false);

        GameManager.Instance.carNumber = 1;
        GameManager.Instance.imageNumber = 1;
        
        GameObject.Find("car_button1").GetComponent<SpriteRenderer>().sprite =
        Resources.Load<Sprite>("selection/1");
    }

    void Car2()
    {
        // Locked branch, taken only when coins are under 500 and the car2 key isn't 1; for example
        // 300 coins with no key leaves coins unchanged and only adds the circle components.
        if(GameManager.Instance.coin_score <500 &&
           PlayerPrefs.GetInt("car2") != 1)
        {
            if(!GameObject.Find("circle1").GetComponent<Scale_1>())
                    GameObject.Find("circle1").AddComponent<Scale_1>();
                if(!GameObject.Find("circle2").GetComponent<Scale_0>())
                    GameObject.Find("circle2").AddComponent<Scale_0>();
                if(!GameObject.Find("circle3").GetComponent<Scale_0>())
                    GameObject.Find("circle3").AddComponent<Scale_0>();
        }else
        {
            GameObject.Find("car_button2").transform.GetChild(0).transform.localScale =
                        Vector3.zero;

            // Charges only while the key is still 0, so an owned car is selected for free: 700
            // coins with no key leaves 200 and sets the key, and a later tap with 200 coins lands
            // here again without a charge. The new total lives on GameManager; ShowScore writes it
            // to the coin key each frame.
            if(PlayerPrefs.GetInt("car2") == 0)
                GameManager.Instance.coin_score -= 500;

            car1.SetActive(false);
            car2.SetActive(true);
            car3.SetActive(false);
            car4.SetActive(false);
            GameManager.Instance.carNumber = 2;
            GameManager.Instance.imageNumber = 2;
            GameObject.Find("car_button2").GetComponent<SpriteRenderer>().sprite =
            Resources.Load<Sprite>("selection/2");

            // Saving the key marks the car as owned, both for this check and for the unlock
            // display in Start.
            PlayerPrefs.SetInt("car2", 1);
        }
        
    }

    void Car3()
    {
        // Same pattern as Car2 at a price of 1000, with Scale_1 going on circle2.
        if(GameManager.Instance.coin_score < 1000 &&
           PlayerPrefs.GetInt("car3") != 1)
        {
            if(!GameObject.Find("circle1").GetComponent<Scale_0>())
                    GameObject.Find("circle1").AddComponent<Scale_0>();
                if(!GameObject.Find("circle2").GetComponent<Scale_1>())
                    GameObject.Find("circle2").AddComponent<Scale_1>();
                if(!GameObject.Find("circle3").GetComponent<Scale_0>())
                    GameObject.Find("circle3").AddComponent<Scale_0>();
        }else
        {
            GameObject.Find("car_button3").transform.GetChild(0).transform.localScale =
                        Vector3.zero;

            if(PlayerPrefs.GetInt("car3") == 0)
                GameManager.Instance.coin_score -= 1000;


            car1.SetActive(false);
            car2.SetActive(false);
            car3.SetActive(true);
            car4.SetActive(false);
            GameManager.Instance.carNumber = 3;
            GameManager.Instance.imageNumber = 3;
            GameObject.Find("car_button3").GetComponent<SpriteRenderer>().sprite =
            Resources.Load<Sprite>("selection/3");

            PlayerPrefs.SetInt("car3", 1);
        }
        
    }

    void Car4()
    {
        // Price 1500; circle3 gets Scale_1 when the player can't afford it.
        if(GameManager.Instance.coin_score < 1500 &&
           PlayerPrefs.GetInt("car4") != 1)
        {
            if(!GameObject.Find("circle1").GetComponent<Scale_0>())
                    GameObject.Find("circle1").AddComponent<Scale_0>();
                if(!GameObject.Find("circle2").GetComponent<Scale_0>())
                    GameObject.Find("circle2").AddComponent<Scale_0>();
                if(!GameObject.Find("circle3").GetComponent<Scale_1>())
                    GameObject.Find("circle3").AddComponent<Scale_1>();
        }else
        {
            GameObject.Find("car_button4").transform.GetChild(0).transform.localScale =
                        Vector3.zero;

            if(PlayerPrefs.GetInt("car4") == 0)
                GameManager.Instance.coin_score -= 1500;


            car1.SetActive(false);
            car2.SetActive(false);
            car3.SetActive(false);
            car4.SetActive(true);
            GameManager.Instance.carNumber = 4;
            GameManager.Instance.imageNumber = 4;
            GameObject.Find("car_button4").GetComponent<SpriteRenderer>().sprite =
            Resources.Load<Sprite>("selection/4");

            PlayerPrefs.SetInt("car4", 1);
        }
        
    }

    /// <summary>
    /// Adds Scale_0 to any circle lacking it, leaving the selected car and the coins unchanged.
    /// </summary>
    void Cross1()
    {

        if(!GameObject.Find("circle1").GetComponent<Scale_0>())
                GameObject.Find("circle1").AddComponent<Scale_0>();
            if(!GameObject.Find("circle2").GetComponent<Scale_0>())
                GameObject.Find("circle2").AddComponent<Scale_0>();
            if(!GameObject.Find("circle3").GetComponent<Scale_0>())
                GameObject.Find("circle3").AddComponent<Scale_0>();
    }

   

    

}
