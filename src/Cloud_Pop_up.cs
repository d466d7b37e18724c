/*
 * Shows a thought cloud while the car rests on a stop point, and picks the cloud's sprite from the
 * four green_Img levels on GameManager. Start caches the current car's stop Transforms, Update
 * shows or hides the cloud each frame, and a once-a-second countdown on cloud_pop_up_timer hides
 * it again. Three seconds later, cloud_pop_up_enable_again sets cloud_pop_up_bool, refills the
 * timer to 5 and loads the sprite for the next showing.
 */
using UnityEngine;
using System.Linq;
public class Cloud_Pop_up : MonoBehaviour {
	public float[] Green_Img_Array;
	public int[] temp_array2;
	public GameObject[] Car_stops;
	public Transform[] positions;
	public Transform car;
	public float min;
	public int i_test;
	public int i_test1;

	void Start () {
		GameManager.Instance.cloud_pop_up_bool =false;
		// carNumber counts from 1, so car 1 reads Car_stops[0]; positions needs a slot for each
		// child, and Update reads the first five.
		for(int i=0;i<Car_stops[GameManager.Instance.carNumber-1].transform.childCount;i++)
		{
			positions[i]=Car_stops[GameManager.Instance.carNumber-1].transform.GetChild(i).gameObject.transform;
		}
		Debug.Log(Mathf.Min(GameManager.Instance.green_Img1 , GameManager.Instance.green_Img2, GameManager.Instance.green_Img3, GameManager.Instance.green_Img4));
	}
	void Update () {
		Green_Img_Array[0]=GameManager.Instance.green_Img1;
		Green_Img_Array[1]=GameManager.Instance.green_Img2;
		Green_Img_Array[2]=GameManager.Instance.green_Img3;
		Green_Img_Array[3]=GameManager.Instance.green_Img4;
		if(car.position==positions[0].localPosition || car.position==positions[1].localPosition || car.position==positions[2].localPosition ||car.position==positions[3].localPosition ||car.position==positions[4].localPosition){
			// Needs both the re-arm flag and a full timer; clearing the flag stops later frames at
			// the same stop from restarting the countdown.
			if(GameManager.Instance.cloud_pop_up_bool && GameManager.Instance.cloud_pop_up_timer==5){
				// Integer Random.Range excludes its upper bound, so i_test is 1 to 4; it is used
				// when all four levels are equal.
				i_test = Random.Range(1,5);
				GameManager.Instance.cloud_pop_up_bool =false;
				GameManager.Instance.cloud_pop_up_timer =5;
				gameObject.transform.localScale = Vector3.one;
				gameObject.GetComponent<Animator>().enabled=true;
				InvokeRepeating("cloud_pop_up_enable", 1f, 1f);
			}
		}else{
			// Away from every stop, the animation is reset, the cloud is scaled to zero and the
			// countdown is stopped.
			gameObject.GetComponent<Animator>().Rebind();
			gameObject.GetComponent<Animator>().enabled=false;
			gameObject.transform.localScale = Vector3.zero;
			if(IsInvoking ("cloud_pop_up_enable")) {
				CancelInvoke("cloud_pop_up_enable");
			}
		}

	}
	void cloud_pop_up_enable()
	{
		// Ticks run a second apart starting from 5: five ticks bring the timer to 0, and the sixth
		// tick, six seconds after the start, hides the cloud.
		if(GameManager.Instance.cloud_pop_up_timer>0){
			GameManager.Instance.cloud_pop_up_timer = GameManager.Instance.cloud_pop_up_timer -1;
		}else{
			GameManager.Instance.cloud_pop_up_timer =0;
			gameObject.GetComponent<Animator>().Rebind();
			gameObject.GetComponent<Animator>().enabled=false;
			gameObject.transform.localScale = Vector3.zero;
			Invoke("cloud_pop_up_enable_again",3f);
			if(IsInvoking ("cloud_pop_up_enable")) {
				CancelInvoke("cloud_pop_up_enable");
			}
		}
	}
	void cloud_pop_up_enable_again(){
		GameManager.Instance.cloud_pop_up_bool =true;
		GameManager.Instance.cloud_pop_up_timer =5;
		float[] templ = Green_Img_Array.Distinct().ToArray();
		Debug.Log("templ........"+templ.Length);
		if(templ.Length==1){
			if(GameManager.Instance.green_Img1==1 && GameManager.Instance.green_Img2==1&&GameManager.Instance.green_Img3==1&&GameManager.Instance.green_Img4==1)
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("thinking_clouds/"+5);
			}else{
			if(i_test==1)
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("thinking_clouds/"+1);
			}
			else if(i_test==2)
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("thinking_clouds/"+2);
			}
			else if(i_test==3)
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("thinking_clouds/"+3);
			}
			else if(i_test==4)
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("thinking_clouds/"+4);
			}
				Debug.Log("111.........");
			}
		}else if(templ.Length==2 ||templ.Length==3){
			float minn = templ.Min();
			int count=0;
			for(int i=0;i<Green_Img_Array.Length;i++)
			{
				if(minn==Green_Img_Array[i])
				{
					count++;
				}
			}
			temp_array2 = new int[count];
			int j=0;
			for(int i=0;i<Green_Img_Array.Length;i++)
			{
				if(minn==Green_Img_Array[i])
				{
					temp_array2[j]=i;
					j++;
				}
			}
			i_test1 = Random.Range(0,temp_array2.Length);
			Debug.Log(temp_array2[i_test1]+"hhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhhh.........");
			if(temp_array2[i_test1]==0)
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("thinking_clouds/"+1);
			}
			if(temp_array2[i_test1]==1)
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("thinking_clouds/"+2);
			}
			if(temp_array2[i_test1]==2)
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("thinking_clouds/"+3);

			}
			if(temp_array2[i_test1]==3)
			{
				gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("thinking_clouds/"+4);
			}
		}else{
			// With four different levels, the scan keeps the first strict minimum. For example,
			// {0.7, 0.3, 0.9, 0.1} moves min from 0.7 to 0.3 (sprite 2) and then to 0.1, ending on
			// sprite 4.
			Debug.Log("elsepart.........");
			gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("thinking_clouds/"+1);
			min = GameManager.Instance.green_Img1;
			if(min> GameManager.Instance.green_Img2){
				min = GameManager.Instance.green_Img2;
				gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("thinking_clouds/"+2);
			}
			if(min> GameManager.Instance.green_Img3){
				min = GameManager.Instance.green_Img3;
				gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("thinking_clouds/"+3);
			}
			if(min> GameManager.Instance.green_Img4){
				min = GameManager.Instance.green_Img4;
				gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("thinking_clouds/"+4);
			}
			Debug.Log("fjkldj mint"+min);
		}

	}
}
