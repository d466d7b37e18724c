/*
 * Counts a coin as soon as it spawns, then flies it over one second to the object named
 * coin_position. On arrival it saves the running total under "coin" and destroys the coin.
 */
using UnityEngine;

public class Coins_Script : MonoBehaviour {



	 void Start () {
		GameManager.Instance.coin_score ++;
		iTween.MoveTo(gameObject,iTween.Hash("Position", GameObject.Find("coin_position").transform.position,
			"time", 1.0f, "delay", 0.0f,
			"easetype", iTween.EaseType.easeInBack,
			"oncomplete", "Complete_Process",
			"oncompletetarget", gameObject));


	}

	void Complete_Process(){

		PlayerPrefs.SetInt("coin",GameManager.Instance.coin_score);
		Destroy(gameObject);

	}









}
