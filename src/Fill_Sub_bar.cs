/*
 * In Awake, each child's Image gets the Resources sprite folder_Name/1, /2 and so on in child
 * order; nothing is assigned when folder_Name is empty.
 */
using UnityEngine;
using UnityEngine.UI;


public class Fill_Sub_bar : MonoBehaviour
{

	public string folder_Name;
	int j;

	void Awake()
	{

		j = 0;
		for(int i = 0; i < gameObject.transform.childCount; i++)
		{
			if(!string.IsNullOrEmpty(folder_Name))
			{

				j++;
				gameObject.transform.GetChild(i).GetComponent<Image>().sprite = Resources.Load<Sprite>(folder_Name + "/" + j);


			}
			
			
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
