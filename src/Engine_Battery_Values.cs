/*
 * Restores three gauge fill levels from PlayerPrefs into the shared GameManager on Awake and shows
 * them on the assigned Image components. It then writes the GameManager values back to PlayerPrefs
 * every frame, so any change made elsewhere persists.
 */
using UnityEngine;
using UnityEngine.UI;

public class Engine_Battery_Values : MonoBehaviour
{
    public GameObject engine;
    public GameObject battery;
    public GameObject petrol;

    private void Awake()
    {
        // GetFloat returns 0 for a key that was never saved, so a first run starts with empty
        // gauges.
        GameManager.Instance.fill_amount_engine_circle = PlayerPrefs.GetFloat("fill_amount_engine_circle");
        GameManager.Instance.fill_amount_battery_circle = PlayerPrefs.GetFloat("fill_amount_battery_circle");
        GameManager.Instance.fill_amount_petrol_circle = PlayerPrefs.GetFloat("fill_amount_petrol_circle");

        // Unassigned references are skipped, but the GameManager values are still loaded for other
        // code to use.
        if (engine)
        {
            engine.GetComponent<Image>().fillAmount = GameManager.Instance.fill_amount_engine_circle;
        }

        if (battery)
        {
            Debug.Log(GameManager.Instance.fill_amount_engine_circle);

            battery.GetComponent<Image>().fillAmount = GameManager.Instance.fill_amount_battery_circle;
        }

         if (petrol)
        {
            Debug.Log(GameManager.Instance.fill_amount_engine_circle);

            petrol.GetComponent<Image>().fillAmount = GameManager.Instance.fill_amount_petrol_circle;
        }


    }

    // Start is called before the first frame update
    void Start()
    {    
    }

    // Update is called once per frame
    void Update()
    {
        // Saving every frame keeps PlayerPrefs in step with GameManager, whichever script changed
        // the values.
        PlayerPrefs.SetFloat("fill_amount_engine_circle", GameManager.Instance.fill_amount_engine_circle);
        PlayerPrefs.SetFloat("fill_amount_battery_circle", GameManager.Instance.fill_amount_battery_circle);
        PlayerPrefs.SetFloat("fill_amount_petrol_circle", GameManager.Instance.fill_amount_petrol_circle);
    }
}
