/*
 * Plays a timed menu intro. Start records each button's resting spot as a clone of tempObjectUse,
 * pushes the first three buttons away from those spots and grows the object named name. Each
 * iTween completion then calls the next Coming_Buttons step, so the buttons bounce back one after
 * another, each followed by particles. PlayGame shows a short effect and then loads another scene.
 */
using UnityEngine;

public class Main_Manue : MonoBehaviour {
    public GameObject[] Arrays;
    private GameObject[] ArrayPosition;
    public GameObject tempObjectUse;
    public GameObject car1;
    public GameObject car2;
    public GameObject Particles1;
    public GameObject Particles2;
    public GameObject Particles3;
    public GameObject Particles4;
    // Use this for initialization
    void Start()
    {
        // The clones only mark the original positions that the later MoveTo calls return to.
        // Arrays must hold at least three elements or the lines below throw.
        ArrayPosition = new GameObject[Arrays.Length];
        for (int i = 0; i < Arrays.Length; i++)
        {
            ArrayPosition[i] = Instantiate(tempObjectUse, Arrays[i].transform.position, Quaternion.identity);
        }
        // Each offset is 10 units from the recorded world position, written to localPosition with
        // z set to 0. Button 0 goes up, button 1 left and button 2 right.
        Arrays[0].transform.localPosition = new Vector2(Arrays[0].transform.position.x, Arrays[0].transform.position.y + 10f);
        Arrays[1].transform.localPosition = new Vector2(Arrays[1].transform.position.x + -10f, Arrays[1].transform.position.y);
        Arrays[2].transform.localPosition = new Vector2(Arrays[2].transform.position.x + 10f, Arrays[2].transform.position.y);

        // With these values the title finishes at 3.5 s. Each button then waits 1 s and moves for
        // 2 s, so the three land at about 6.5, 9.5 and 12.5 s.
        iTween.ScaleTo(GameObject.Find("name"), iTween.Hash("x", 1f, "y", 1f, "time", 3f, "delay", 0.5f, "easeType", iTween.EaseType.linear,"oncomplete", "Coming_Buttons1", "oncompletetarget", gameObject));
      
    }
    void Coming_Buttons1()
    {
        GameObject  particle=Instantiate(Particles4, GameObject.Find("name").transform.position, Quaternion.identity);
        // Order 100 draws the particles above sprites on the same layer that have a lower sorting
        // order.
        particle.GetComponent<Renderer>().sortingOrder=100;
        GameObject particle_name= Instantiate(Particles1, GameObject.Find("name").transform.position, Quaternion.identity);
        particle_name.GetComponent<Renderer>().sortingOrder=100;
        GameObject.Find("name").AddComponent<LeftArrowEffect>();
        iTween.MoveTo(Arrays[0], iTween.Hash("Position", ArrayPosition[0].transform.position, "time", 2f, "delay", 1f, "easeType", iTween.EaseType.easeOutBounce, "OnComplete", "Coming_Buttons2", "OnCompleteTarget", gameObject));
    }
    void Coming_Buttons2()
    {
        GameObject particle = Instantiate(Particles3, Arrays[0].transform.position, Quaternion.identity);
        particle.GetComponent<Renderer>().sortingOrder=100;
        iTween.MoveTo(Arrays[1], iTween.Hash("Position", ArrayPosition[1].transform.position, "time", 2f, "delay", 1f, "easeType", iTween.EaseType.easeOutBounce, "OnComplete", "Coming_Buttons3", "OnCompleteTarget", gameObject));
    }
    void Coming_Buttons3()
    {
        GameObject particle = Instantiate(Particles3, Arrays[1].transform.position, Quaternion.identity);
        particle.GetComponent<Renderer>().sortingOrder = 100;
        iTween.MoveTo(Arrays[2], iTween.Hash("Position", ArrayPosition[2].transform.position, "time", 2f, "delay", 1f, "easeType", iTween.EaseType.easeOutBounce, "OnComplete", "Coming_Buttons4", "OnCompleteTarget", gameObject));
    }
    void Coming_Buttons4()
    {
        GameObject particle = Instantiate(Particles3, Arrays[2].transform.position, Quaternion.identity);
        particle.GetComponent<Renderer>().sortingOrder = 100;
    }
    void PlayGame()
    {
        GameObject particle = Instantiate(Particles2, Arrays[0].transform.position, Quaternion.identity);
        // The particle's lifetime and the scene-load delay are both 2 s, so the effect plays until
        // the switch.
        Destroy(particle, 2f);
        
        Invoke("NextScene", 2f);
    }
    void NextScene()
    {
        // Loads the scene at build index 1 in the build settings.
        Application.LoadLevel(1);
    }
    void MoreGame()
    {

    }
    void RateGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.caltavia.animal.car.wash.repair.salon.bike.race.kids.design.spa.auto.mechanic.crazy.stunts");
    }
}
