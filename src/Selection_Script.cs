/*
 * Runs a carousel over the images in Arrays: Awake records each image's start position and marks
 * the first image with particles. Next and Back lift the current image off, step imgCounter with
 * wraparound, and when the lift finishes bring the newly current image to the first image's
 * recorded spot and mark it. Image1 to Image4 each lock their button, store their number in
 * GameManager.Instance.imageNumber and load build index 18 two seconds later.
 */
using UnityEngine;

public class Selection_Script : MonoBehaviour
{
    public GameObject Particles1;
    public GameObject Particles2;
    public GameObject Particles3;
    public GameObject Particles4;


    public GameObject[] Arrays;
    GameObject[] ArrayPosition;
    public GameObject tempObjectUse;
    
    /// <summary>
    /// Current carousel index, kept between 0 and Arrays.Length - 1 by the wraparound in
    /// ImageIndexPlus and ImageIndexMinus.
    /// </summary>
    public int imgCounter;
    
    private int  Level_Number;
    void Awake()
    {
        ArrayPosition = new GameObject[Arrays.Length];
 
        for(int i = 0; i < Arrays.Length; i++)
        {
            ArrayPosition[i] = Instantiate (tempObjectUse, Arrays[i].transform.position, Quaternion.identity);
        }

        imgCounter = 0;

        // Zero means no image has been chosen yet; Image1 to Image4 set 1 to 4.
        GameManager.Instance.imageNumber = 0;


        GameObject clone_0 = Instantiate(Particles4, Arrays[imgCounter].transform.position, Quaternion.identity);
        clone_0.GetComponent<Renderer>().sortingOrder = 100;
        GameObject clone_1 = Instantiate(Particles1, Arrays[imgCounter].transform.position, Quaternion.identity);
        clone_1.GetComponent<Renderer>().sortingOrder = 100;
    }

    void Start()
    {
        Invoke("AdsInit",3f);
    }
		

    void AdsInit()
    {

    }
    void ImageIndexPlus()
    {
     GameObject clone_0 = Instantiate(Particles2, GameObject.Find("button_Next").transform.position, Quaternion.identity);
     clone_0.GetComponent<Renderer>().sortingOrder = 100;
 
        iTween.MoveTo(Arrays[imgCounter], iTween.Hash
                     ( "y", 20f, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "Image_Change", "oncompletetarget", this.gameObject));
        // The counter moves at once, before the lift finishes, so Image_Change, run on completion,
        // works on the next image; with four images, index 3 wraps to 0.
        imgCounter++;
        if(imgCounter >= Arrays.Length)
        {
            imgCounter = 0;
        }
        
    }

    void ImageIndexMinus()
    {
     GameObject clone_0 = Instantiate(Particles2, GameObject.Find("button_Back").transform.position, Quaternion.identity);
     clone_0.GetComponent<Renderer>().sortingOrder = 100;


        iTween.MoveTo(Arrays[imgCounter], iTween.Hash
                     ( "y", 20f, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "Image_Change", "oncompletetarget", this.gameObject));


    
        // Stepping back from 0 wraps to the last index, 3 when there are four images.
        imgCounter--;
        if(imgCounter < 0)
        {
            imgCounter = Arrays.Length -1;
        }
    }




    void Image_Change()
    {
        // Every image lands on ArrayPosition[0], the first image's start, not its own; the
        // callbacks read imgCounter when they run, so a second press during a tween redirects them
        // to the newer index.
        iTween.MoveTo(Arrays[imgCounter], iTween.Hash
                     ( "Position", ArrayPosition[0].transform.position, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "Image_Change_Sound", "oncompletetarget", this.gameObject));

    }

    void Image_Change_Sound()
    {
        GameObject clone_0 = Instantiate(Particles4, Arrays[imgCounter].transform.position, Quaternion.identity);
        clone_0.GetComponent<Renderer>().sortingOrder = 100;
        GameObject clone_1 = Instantiate(Particles1, Arrays[imgCounter].transform.position, Quaternion.identity);
        clone_1.GetComponent<Renderer>().sortingOrder = 100;
    }


    void Image1()
    {
        GameObject clone_0 = Instantiate(Particles4, Arrays[0].transform.position, Quaternion.identity);
        clone_0.GetComponent<Renderer>().sortingOrder = 100;
        // Disabling the button blocks a second press during the two second wait before the scene
        // loads.
        GameObject.Find("image1").GetComponent<tk2dButton>().enabled = false;
        Level_Number = 2;
        GameManager.Instance.imageNumber = 1;
        Invoke("Next_Scene", 2f);
    }

    void Image2()
    {
        GameObject clone_0 = Instantiate(Particles4, Arrays[1].transform.position, Quaternion.identity);
        clone_0.GetComponent<Renderer>().sortingOrder = 100;
        GameObject.Find("image2").GetComponent<tk2dButton>().enabled = false;
        Level_Number = 3;
        GameManager.Instance.imageNumber = 2;
        Invoke("Next_Scene", 2f);

    }

    void Image3()
    {
        GameObject clone_0 = Instantiate(Particles4, Arrays[2].transform.position, Quaternion.identity);
        clone_0.GetComponent<Renderer>().sortingOrder = 100;
        GameObject.Find("image3").GetComponent<tk2dButton>().enabled = false;
        Level_Number = 4;
        GameManager.Instance.imageNumber = 3;
        Invoke("Next_Scene", 2f);

    }

    void Image4()
    {
        GameObject clone_0 = Instantiate(Particles4, Arrays[3].transform.position, Quaternion.identity);
        clone_0.GetComponent<Renderer>().sortingOrder = 100;
        GameObject.Find("image4").GetComponent<tk2dButton>().enabled = false;
        Level_Number = 5;
        GameManager.Instance.imageNumber = 4;
        Invoke("Next_Scene", 2f);

    }

 
    void Next_Scene()
    {
        Application.LoadLevel(18);
    }



}
