/*
 * Starting three seconds after Start and repeating every three seconds, spawns Particles at
 * poistion's position and sets the copy's Renderer sorting order to 100.
 */
using UnityEngine;

public class event_call : MonoBehaviour {
    public GameObject Particles;
    public GameObject poistion;
	// Use this for initialization
	void Start () {
        InvokeRepeating("Particles_Play", 3.0f, 3.0f);
	}

    void Particles_Play()
    {
        if (Particles)
        {

            GameObject Particle_Object = Instantiate(Particles, poistion.transform.position, Quaternion.identity);
            Particle_Object.GetComponent<Renderer>().sortingOrder = 100;
        }
    }
}
