/*
 * Runs one tool action as a chain of timed steps. It rotates to zRotation, shows effects and
 * scales items in Oil_Fucntion1, cleans up and swaps a sprite in Oil_Function2, rotates back to
 * zRotation1, and finally sends a message to targetObject. Each step starts the next through
 * iTween's oncomplete or Invoke, so the chain begins in Start and runs once.
 */
using UnityEngine;

public class Oil_Rotate : MonoBehaviour {

	// Use this for initialization
    public GameObject[] things_scale;
    public float Itween_time=3f;
    public float itween_delay_rotation;
    public float Itween_delay=0.5f;
    public float zRotation=90f,zRotation1;
    public float time_rotation = 2f;
    public GameObject targetObject, sprite_change;
    public string folder_name=string.Empty, sprite_name=string.Empty;
    public int ScriptNumber;
    public string function_name = string.Empty;
    public GameObject oil_particles, action_complete_particles;
    public AudioClip sound_tool, voice_Sound;
    public GameObject droping_image;
    public int direct_itween=1;
	void Start () 
    {
       
        
        iTween.RotateTo(gameObject, iTween.Hash("z", zRotation, "time", time_rotation,"delay",itween_delay_rotation, "easeType", iTween.EaseType.easeInBack,"looptype",iTween.LoopType.none, "oncomplete", "Oil_Fucntion1", "oncompletetarget", gameObject));
        // An AudioSource is added only when a clip is set, and every later use of it is guarded by
        // the same clip checks.
        if (sound_tool != null || voice_Sound != null)
        {
            if (gameObject.GetComponent<AudioSource>() == null)
            {
                AudioSource audio = gameObject.AddComponent<AudioSource>();
                audio.playOnAwake = false;
            }
        }
	}
    void Oil_Fucntion1()
    {
        if (oil_particles)
        {
            oil_particles.GetComponent<ParticleSystem>().Play();
        }
        if (sound_tool)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(sound_tool);
            
        }
        if (droping_image)
        {
            droping_image.SetActive(true);
        }
        // When direct_itween is 1, the items appear at full size at once and this object's
        // children collapse to zero. Any other value tweens the items instead and leaves the
        // children as they are.
        if (direct_itween == 1)
        {
            for (int i = 0; i < things_scale.Length; i++)
            {
                things_scale[i].transform.localScale = new Vector3(1,1,1);
            }
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                gameObject.transform.GetChild(i).transform.localScale = new Vector3(0,0,0);
            }
            Oil_Function2();
        }
        else
        {
            // With the default Itween_delay of 0.5 and Itween_time of 3, the next step is invoked
            // 3.5 s later.
            for (int i = 0; i < things_scale.Length; i++)
            {
                iTween.ScaleTo(things_scale[i], iTween.Hash("scale", Vector3.one, "time", Itween_time, "delay", Itween_delay));
            }
            // The next step runs once, when the tweens end, whatever the number of items.
            Invoke("Oil_Function2", Itween_delay + Itween_time);
        }
    }
    void Oil_Function2()
    {
        if (oil_particles)
        {
            oil_particles.GetComponent<ParticleSystem>().Stop();
        }
        if (sound_tool)
        {
            // Stop ends the tool one-shot on this source. It runs before the voice clip starts, so
            // it does not cut the voice off.
            gameObject.GetComponent<AudioSource>().Stop();
        }
        if (voice_Sound)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(voice_Sound);
        }
        if (droping_image)
        {
            droping_image.SetActive(false);
        }
        if (sprite_change)
        {
            // Loads from a Resources folder at the path folder/name; for example, folder_name Cars
            // and sprite_name clean give Cars/clean. If nothing is found, the cast yields null and
            // the sprite is cleared.
            sprite_change.GetComponent<SpriteRenderer>().sprite = Resources.Load(folder_name + "/" + sprite_name, typeof(Sprite)) as Sprite;
        }
        iTween.RotateTo(gameObject, iTween.Hash("z", zRotation1, "time", time_rotation, "delay", itween_delay_rotation, "easeType", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.none,"oncomplete", "Oil_Function3", "oncompletetarget", gameObject));

    }
    void Oil_Function3()
    {
        if (action_complete_particles)
        {
            Instantiate(action_complete_particles, gameObject.transform.position, Quaternion.identity);
        }
        Process_Complete();  
    }
    void Process_Complete()
    {
        // Only ScriptNumber 0 does anything. It sends function_name to targetObject by name, so
        // targetObject must be set and must have a method with that name.
        switch (ScriptNumber)
        {
            case 0:
                targetObject.SendMessage(function_name);
                break;
            default:
                Debug.Log("Script Number is out Of Range............");
                break;
        }
    }
}
