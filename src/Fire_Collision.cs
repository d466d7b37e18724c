using UnityEngine;

//To Destroy Paint
public class Fire_Collision : MonoBehaviour
{
    /// <summary>
    /// The particle effect spawned at each hit sphere. It may be left empty, which skips the
    /// effect.
    /// </summary>
    public GameObject Particles1;
    /// <summary>
    /// The coin-score prefab spawned only on the first restoring hit of a sphere. It must have a
    /// Renderer.
    /// </summary>
    public GameObject Coin_Score;

    // Use this for initialization
    void Start()
    {
        //Speheres are Changing to Orginal Image
        if (GameManager.Instance.color_ative1 == 1)
        {
            // Repaints already restored spheres at full white and full opacity when the scene
            // loads. OnTriggerEnter2D then treats them as done, so they give no coins or progress
            // again.
            GameObject.Find("color1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (GameManager.Instance.color_ative2 == 1)
        {
            GameObject.Find("color2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (GameManager.Instance.color_ative3 == 1)
        {
            GameObject.Find("color3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (GameManager.Instance.color_ative4 == 1)
        {
            GameObject.Find("color4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (GameManager.Instance.color_ative5 == 1)
        {
            GameObject.Find("color5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (GameManager.Instance.color_ative6 == 1)
        {
            GameObject.Find("color6").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (GameManager.Instance.color_ative7 == 1)
        {
            GameObject.Find("color7").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (GameManager.Instance.color_ative8 == 1)
        {
            GameObject.Find("color8").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (GameManager.Instance.color_ative9 == 1)
        {
            GameObject.Find("color9").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (GameManager.Instance.color_ative10 == 1)
        {
            GameObject.Find("color10").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
			// Calls ShowAdsAgain by its method name after 3 seconds. Renaming that method breaks
			// the call without a compile error.
			Invoke("ShowAdsAgain", 3f);
    }

	void ShowAdsAgain()
	{
		
	}

    // Update is called once per frame
    void Update()
    {


    }

    //Collison Check
    void OnTriggerEnter2D(Collider2D other)
    {

        // Each branch matches the tag of the sphere hit. Tags "color1" to "color10" must exist and
        // sit on the spheres, and matching objects named "color1" to "color10" must also exist in
        // the scene.
        if (other.gameObject.tag == "color1")
        {// Destroy the Color SPHERE
         //Effects of Sphere Colison
            if (Particles1)
            {
                // The effect is left in the scene after this projectile is destroyed. Its own
                // settings decide when it goes away.
                GameObject effectsInstace = Instantiate(Particles1, other.gameObject.transform.position, Quaternion.identity);
                // The particles take the colour of a separate object named "color11", not the
                // colour of the hit sphere. Each sphere N uses an object whose name is N written
                // twice.
                effectsInstace.GetComponent<ParticleSystem>().startColor = GameObject.Find("color11").GetComponent<SpriteRenderer>().color;

            }

            //Spheres are Changing to Orginal Image and Coin Score
            if (GameObject.Find("color1").GetComponent<SpriteRenderer>().color.a < 1)
            {
                GameObject.Find("color1").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                // Keeps the restored state in GameManager so Start can repaint this sphere after a
                // scene reload.
                GameManager.Instance.color_ative1 = 1;

                //Coin Score
                GameObject Coin_score_instance = Instantiate(Coin_Score, other.gameObject.transform.position, Quaternion.identity);
                // Draws the coin popup above the other sprites so it stays visible over the car.
                Coin_score_instance.GetComponent<Renderer>().sortingOrder = 100;
				//Progress Bar Icon
				if (GameManager.Instance.green_Img2 < 1f)
				{
					GameManager.Instance.green_Img2 = GameManager.Instance.green_Img2 + .1f;
					PlayerPrefs.SetFloat("green_image2", GameManager.Instance.green_Img2);
					if (GameManager.Instance.green_Img2 >= 1f)
					{
						// Leaves for scene 5 as soon as the bar reaches 1. The destroy calls below
						// run before the scene changes.
						Application.LoadLevel(5);
					}
				}
            }
            // The sphere object is removed even on repeat hits, when no coins or progress were
            // given.
            Destroy(other.gameObject); // Destroy the Color SPHERE
            // The projectile is used up on any sphere hit. A projectile that hits nothing tagged
            // color1 to color10 stays.
            Destroy(gameObject); // Destroy the Axe

        }
        else if (other.gameObject.tag == "color2")
        {// Destroy the Color SPHERE
            //Effects of Sphere Colison

            if (Particles1)
            {
                GameObject effectsInstace = Instantiate(Particles1, other.gameObject.transform.position, Quaternion.identity);
                // The particle colour comes from "color22", following the doubled-name pattern.
                effectsInstace.GetComponent<ParticleSystem>().startColor = GameObject.Find("color22").GetComponent<SpriteRenderer>().color;

            }

            //Spheres are Changing to Orginal Image and Coin Score
            if (GameObject.Find("color2").GetComponent<SpriteRenderer>().color.a < 1)
            {
                //Coin Score
                GameObject Coin_score_instance = Instantiate(Coin_Score, other.gameObject.transform.position, Quaternion.identity);
                Coin_score_instance.GetComponent<Renderer>().sortingOrder = 100;
                // Here the coin is spawned before the sphere is marked. The order does not matter,
                // because both happen inside the same check.
                GameObject.Find("color2").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                GameManager.Instance.color_ative2 = 1;

				//Progress Bar Icon
				if(GameManager.Instance.green_Img2 < 1f )
				{
					// Same progress step of 0.1 as for sphere 1. All ten spheres share the one
					// green_Img2 counter.
					GameManager.Instance.green_Img2 = GameManager.Instance.green_Img2 + .1f;
					PlayerPrefs.SetFloat("green_image2", GameManager.Instance.green_Img2);
					if(GameManager.Instance.green_Img2 >= 1f)
					{
						Application.LoadLevel(5);
					}
				}
            }
            Destroy(other.gameObject); // Destroy the Color SPHERE
            Destroy(gameObject); // Destroy the Axe
        }
        else if (other.gameObject.tag == "color3")
        {
            // Destroy the Color SPHERE
            //Effects of Sphere Colison

            if (Particles1)
            {
                GameObject effectsInstace = Instantiate(Particles1, other.gameObject.transform.position, Quaternion.identity);
                // The particle colour comes from "color33".
                effectsInstace.GetComponent<ParticleSystem>().startColor = GameObject.Find("color33").GetComponent<SpriteRenderer>().color;

            }
            //Spheres are Changing to Orginal Image and Coin Score
            if (GameObject.Find("color3").GetComponent<SpriteRenderer>().color.a < 1)
            {
                //Coin Score
                GameObject Coin_score_instance = Instantiate(Coin_Score, other.gameObject.transform.position, Quaternion.identity);
                Coin_score_instance.GetComponent<Renderer>().sortingOrder = 100;
                GameManager.Instance.color_ative3 = 1;
                GameObject.Find("color3").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

				//Progress Bar Icon
				if( GameManager.Instance.green_Img2 < 1f)
				{
					GameManager.Instance.green_Img2 = GameManager.Instance.green_Img2 + .1f;
					PlayerPrefs.SetFloat("green_image2", GameManager.Instance.green_Img2);
					if(GameManager.Instance.green_Img2 >= 1f)
					{
						Application.LoadLevel(5);
					}
				}
            }
            Destroy(other.gameObject); // Destroy the Color SPHERE
            Destroy(gameObject); // Destroy the Axe
        }
        else if (other.gameObject.tag == "color4")
        {
            // Destroy the Color SPHERE
            //Effects of Sphere Colison
            if (Particles1)
            {
                GameObject effectsInstace = Instantiate(Particles1, other.gameObject.transform.position, Quaternion.identity);
                // The particle colour comes from "color44".
                effectsInstace.GetComponent<ParticleSystem>().startColor = GameObject.Find("color44").GetComponent<SpriteRenderer>().color;

            }
            //Spheres are Changing to Orginal Image and Coin Score
            if (GameObject.Find("color4").GetComponent<SpriteRenderer>().color.a < 1)
            {
                //Coin Score
                GameObject Coin_score_instance = Instantiate(Coin_Score, other.gameObject.transform.position, Quaternion.identity);
                Coin_score_instance.GetComponent<Renderer>().sortingOrder = 100;
                GameManager.Instance.color_ative4 = 1;
                GameObject.Find("color4").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

				//Progress Bar Icon
				if( GameManager.Instance.green_Img2 < 1f)
				{
					GameManager.Instance.green_Img2 = GameManager.Instance.green_Img2 + .1f;
					PlayerPrefs.SetFloat("green_image2", GameManager.Instance.green_Img2);
					if(GameManager.Instance.green_Img2 >= 1f)
					{
						Application.LoadLevel(5);
					}
				}
            }
            Destroy(other.gameObject); // Destroy the Color SPHERE
            Destroy(gameObject); // Destroy the Axe
        }
        else if (other.gameObject.tag == "color5")
        {
            // Destroy the Color SPHERE
            //Effects of Sphere Colison
            if (Particles1)
            {
                GameObject effectsInstace = Instantiate(Particles1, other.gameObject.transform.position, Quaternion.identity);
                // The particle colour comes from "color55".
                effectsInstace.GetComponent<ParticleSystem>().startColor = GameObject.Find("color55").GetComponent<SpriteRenderer>().color;

            }
            //Spheres are Changing to Orginal Image and Coin Score
            if (GameObject.Find("color5").GetComponent<SpriteRenderer>().color.a < 1)
            {
                //Coin Score
                GameObject Coin_score_instance = Instantiate(Coin_Score, other.gameObject.transform.position, Quaternion.identity);
                Coin_score_instance.GetComponent<Renderer>().sortingOrder = 100;
                GameObject.Find("color5").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                GameManager.Instance.color_ative5 = 1;

				//Progress Bar Icon
				if( GameManager.Instance.green_Img2 < 1f)
				{
					GameManager.Instance.green_Img2 = GameManager.Instance.green_Img2 + .1f;
					PlayerPrefs.SetFloat("green_image2", GameManager.Instance.green_Img2);
					if(GameManager.Instance.green_Img2 >= 1f)
					{
						Application.LoadLevel(5);
					}
				}

            }
            Destroy(other.gameObject); // Destroy the Color SPHERE
            Destroy(gameObject); // Destroy the Axe
        }
        else if (other.gameObject.tag == "color6")
        {
            // Destroy the Color SPHERE
            //Effects of Sphere Colison
            if (Particles1)
            {
                GameObject effectsInstace = Instantiate(Particles1, other.gameObject.transform.position, Quaternion.identity);
                // The particle colour comes from "color66".
                effectsInstace.GetComponent<ParticleSystem>().startColor = GameObject.Find("color66").GetComponent<SpriteRenderer>().color;
            }

            //Spheres are Changing to Orginal Image and Coin Score
            if (GameObject.Find("color6").GetComponent<SpriteRenderer>().color.a < 1)
            {
                //Coin Score
                GameObject Coin_score_instance = Instantiate(Coin_Score, other.gameObject.transform.position, Quaternion.identity);
                Coin_score_instance.GetComponent<Renderer>().sortingOrder = 100;
                GameObject.Find("color6").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                GameManager.Instance.color_ative6 = 1;

				//Progress Bar Icon
				if( GameManager.Instance.green_Img2 < 1f)
				{
					GameManager.Instance.green_Img2 = GameManager.Instance.green_Img2 + .1f;
					PlayerPrefs.SetFloat("green_image2", GameManager.Instance.green_Img2);
					if(GameManager.Instance.green_Img2 >= 1f)
					{
						Application.LoadLevel(5);
					}
				}
            }
            Destroy(other.gameObject); // Destroy the Color SPHERE
            Destroy(gameObject); // Destroy the Axe
        }
        else if (other.gameObject.tag == "color7")
        {
            // Destroy the Color SPHERE
            //Effects of Sphere Colison
            if (Particles1)
            {
                GameObject effectsInstace = Instantiate(Particles1, other.gameObject.transform.position, Quaternion.identity);
                // The particle colour comes from "color77".
                effectsInstace.GetComponent<ParticleSystem>().startColor = GameObject.Find("color77").GetComponent<SpriteRenderer>().color;

            }

            //Spheres are Changing to Orginal Image and Coin Score
            if (GameObject.Find("color7").GetComponent<SpriteRenderer>().color.a < 1)
            {
                //Coin Score
                GameObject Coin_score_instance = Instantiate(Coin_Score, other.gameObject.transform.position, Quaternion.identity);
                Coin_score_instance.GetComponent<Renderer>().sortingOrder = 100;
                GameObject.Find("color7").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                GameManager.Instance.color_ative7 = 1;

				//Progress Bar Icon
				if( GameManager.Instance.green_Img2 < 1f)
				{
					GameManager.Instance.green_Img2 = GameManager.Instance.green_Img2 + .1f;
					PlayerPrefs.SetFloat("green_image2", GameManager.Instance.green_Img2);
					if(GameManager.Instance.green_Img2 >= 1f)
					{
						Application.LoadLevel(5);
					}
				}
            }
            Destroy(other.gameObject); // Destroy the Color SPHERE
            Destroy(gameObject); // Destroy the Axe
        }
        else if (other.gameObject.tag == "color8")
        {
            // Destroy the Color SPHERE
            //Effects of Sphere Colison
            if (Particles1)
            {
                GameObject effectsInstace = Instantiate(Particles1, other.gameObject.transform.position, Quaternion.identity);
                // The particle colour comes from "color88".
                effectsInstace.GetComponent<ParticleSystem>().startColor = GameObject.Find("color88").GetComponent<SpriteRenderer>().color;

            }

            //Spheres are Changing to Orginal Image and Coin Score
            if (GameObject.Find("color8").GetComponent<SpriteRenderer>().color.a < 1)
            {
                //Coin Score
                GameObject Coin_score_instance = Instantiate(Coin_Score, other.gameObject.transform.position, Quaternion.identity);
                Coin_score_instance.GetComponent<Renderer>().sortingOrder = 100;
                GameObject.Find("color8").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                GameManager.Instance.color_ative8 = 1;

				//Progress Bar Icon
				if( GameManager.Instance.green_Img2 < 1f)
				{
					GameManager.Instance.green_Img2 = GameManager.Instance.green_Img2 + .1f;
					PlayerPrefs.SetFloat("green_image2", GameManager.Instance.green_Img2);
					if(GameManager.Instance.green_Img2 >= 1f)
					{
						Application.LoadLevel(5);
					}
				}
            }
            Destroy(other.gameObject); // Destroy the Color SPHERE
            Destroy(gameObject); // Destroy the Axe
        }
        else if (other.gameObject.tag == "color9")
        {
            // Destroy the Color SPHERE
            //Effects of Sphere Colison
            if (Particles1)
            {
                GameObject effectsInstace = Instantiate(Particles1, other.gameObject.transform.position, Quaternion.identity);
                // The particle colour comes from "color99".
                effectsInstace.GetComponent<ParticleSystem>().startColor = GameObject.Find("color99").GetComponent<SpriteRenderer>().color;

            }

            //Spheres are Changing to Orginal Image and Coin Score
            if (GameObject.Find("color9").GetComponent<SpriteRenderer>().color.a < 1)
            {
                //Coin Score
                GameObject Coin_score_instance = Instantiate(Coin_Score, other.gameObject.transform.position, Quaternion.identity);
                Coin_score_instance.GetComponent<Renderer>().sortingOrder = 100;
                GameObject.Find("color9").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                GameManager.Instance.color_ative9 = 1;

				//Progress Bar Icon
				if( GameManager.Instance.green_Img2 < 1f)
				{
					GameManager.Instance.green_Img2 = GameManager.Instance.green_Img2 + .1f;
					PlayerPrefs.SetFloat("green_image2", GameManager.Instance.green_Img2);
					if(GameManager.Instance.green_Img2 >= 1f)
					{
						Application.LoadLevel(5);
					}
				}
            }
            Destroy(other.gameObject); // Destroy the Color SPHERE
            Destroy(gameObject); // Destroy the Axe
        }
        else if (other.gameObject.tag == "color10")
        {
            // Destroy the Color SPHERE
            //Effects of Sphere Colison
            if (Particles1)
            {
                GameObject effectsInstace = Instantiate(Particles1, other.gameObject.transform.position, Quaternion.identity);
                // The particle colour comes from "color1010", which is 10 written twice, not 11 or
                // 100.
                effectsInstace.GetComponent<ParticleSystem>().startColor = GameObject.Find("color1010").GetComponent<SpriteRenderer>().color;

            }
            //Spheres are Changing to Orginal Image and Coin Score
            if (GameObject.Find("color10").GetComponent<SpriteRenderer>().color.a < 1)
            {
                //Coin Score
                GameObject Coin_score_instance = Instantiate(Coin_Score, other.gameObject.transform.position, Quaternion.identity);
                Coin_score_instance.GetComponent<Renderer>().sortingOrder = 100;
                GameObject.Find("color10").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                GameManager.Instance.color_ative10 = 1;

				//Progress Bar Icon
				if( GameManager.Instance.green_Img2 < 1f)
				{
					GameManager.Instance.green_Img2 = GameManager.Instance.green_Img2 + .1f;
					PlayerPrefs.SetFloat("green_image2", GameManager.Instance.green_Img2);
					if(GameManager.Instance.green_Img2 >= 1f)
					{
						Application.LoadLevel(5);
					}
				}
            }
            Destroy(other.gameObject); // Destroy the Color SPHERE
            Destroy(gameObject); // Destroy the Axe
        }
    }

    //Changes the car sprite to the new car number
    public void NewCarNumber()
    {
        Debug.Log("test");
        // Loads the sprite from the Resources folder "car1" by newCarNumber. It needs an object
        // named "car" with a SpriteRenderer, and a sprite for each possible number.
        GameObject.Find("car").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("car1/" + GameManager.Instance.newCarNumber);
    }
}
