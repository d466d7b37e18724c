/*
 * Start runs once to set the ten swatch sprites from flags held by GameManager.Instance. Update
 * runs every frame to turn this object toward the pointer and, on a left-button press, spawn a
 * bullet and push it. The rotation worked out in Update is kept in the public field rot and reused
 * in the same frame as the bullet's spawn rotation.
 */
using UnityEngine;

/// <summary>
/// Aims the turret at the pointer every frame and fires a bullet on each left click. Also
/// shows which colours are unlocked.
/// </summary>
public class GunMobility : MonoBehaviour {

    public GameObject fire_object; // Bullet
    public float speed = 500f; // Bullet Speed
    public Transform fire_object_position; // Bullet instantiateObject Position
    /// <summary>
    /// Update rewrites this every frame, so a value set in the Inspector does not last.
    /// </summary>
    public Quaternion rot; // Bullet instantiateObject rotation
    public int total_fire = 10;
    public GameObject fire_script;
    // Use this for initialization
    void Start () 
    {
		// All swatches are dimmed to half alpha first, so that only the unlocked ones below end
		// opaque. Find only sees active objects, and a missing name makes GetComponent throw a
		// NullReferenceException.
		GameObject.Find("color1").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.5f);
		GameObject.Find("color2").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.5f);
		GameObject.Find("color3").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.5f);
		GameObject.Find("color4").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.5f);
		GameObject.Find("color5").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.5f);
		GameObject.Find("color6").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.5f);
		GameObject.Find("color7").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.5f);
		GameObject.Find("color8").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.5f);
		GameObject.Find("color9").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.5f);
		GameObject.Find("color10").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.5f);

		// A swatch counts as unlocked only when its flag is exactly 1; 0, 2 or any other value
		// leaves it at half alpha.
		if(GameManager.Instance.color_ative1==1)
		{
			GameObject.Find("color1").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		}
		if(GameManager.Instance.color_ative2==1)
		{
			GameObject.Find("color2").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		}
		if(GameManager.Instance.color_ative3==1)
		{
			GameObject.Find("color3").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		}
		if(GameManager.Instance.color_ative4==1)
		{
			GameObject.Find("color4").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		}
		if(GameManager.Instance.color_ative5==1)
		{
			GameObject.Find("color5").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		}
		if(GameManager.Instance.color_ative6==1)
		{
			GameObject.Find("color6").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		}
		if(GameManager.Instance.color_ative7==1)
		{
			GameObject.Find("color7").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		}
		if(GameManager.Instance.color_ative8==1)
		{
			GameObject.Find("color8").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		}
		if(GameManager.Instance.color_ative9==1)
		{
			GameObject.Find("color9").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		}
		if(GameManager.Instance.color_ative10==1)
		{
			GameObject.Find("color10").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		}
		Invoke ("AdsShow", 4f);
    }
	
	void AdsShow()
    {
    }
	void Update () 
    {
        Vector3 mouseWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Forward points from the pointer's world point to this object, and world z is passed as
        // the up hint.
        rot = Quaternion.LookRotation(transform.position - mouseWorldPos, Vector3.forward);
        transform.rotation = rot;
        // Keeps only the z angle, so the object turns flat in the 2D plane.
        transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z);

        if (Input.GetMouseButtonDown(0))
        {
            // The bullet spawns with rot, the rotation from before x and y were cleared, not with
            // transform.rotation.
            GameObject fireobject = Instantiate(fire_object, fire_object_position.position, rot);
            // The push is one AddForce call in the press frame, with the default force mode, along
            // the bullet's own up axis.
            fireobject.GetComponent<Rigidbody2D>().AddForce(fireobject.transform.up * speed);
        }
        
	}
}
