using UnityEngine;

public class ColumnSpawnScript : MonoBehaviour
{

	public GameObject columnPrefab;// column prefab for instantiating new columns
	public int columnPoolSize = 5;
	public float spawnRate = 3f;//time in seconds that we will wait to spawn a new column
	public GameObject[] columns;//the pool of columns we cycle round to improve performance
	public float columnMin = -1f;//minimum (vertical) spawn position for the column
	public float columnMax = 3.5f;//maximum (vertical) spawn position for the column
	private int currentColumn = 0;//appends the integers to the column GameObjects in our joint overall column array so we can locate them

	public GameObject columns_check;

	// Use this for initialization
	void Start ()
	{

		columns = new GameObject[columnPoolSize];//exactly what it says on the tin
		for (int i = 0; i < columnPoolSize; i++) {
		}

		// Start spawns just one obstacle here.
		SpawnLoop ();//begins the spawn loop
      
	}

	public void StopSpawn() {   

	}

	public void SpawnLoop(){
		object[] loadedList = Resources.LoadAll("Hardles");
		int picNo = Random.Range(0, 8);
		// An int Random.Range excludes its upper bound, so only loaded items 0 to 6 can be picked.
		// "Hardles" must hold at least seven assets.
		GameObject go = loadedList[Random.Range(0, 7)] as GameObject;
		go = Instantiate (go);
		// Parenting under columns_check is what makes BirdScript1's IsChildOf check award coins
		// for this obstacle.
		go.transform.parent = columns_check.transform;
		Vector3 pos = transform.position;
		Debug.Log ("columnSpawners" + pos);
		go.transform.position = pos;
		// Keeps currentColumn in the range 0 to columnPoolSize - 1.
		if (++currentColumn >= columnPoolSize) {
			currentColumn = 0;//restarts the pool count if we reach the end so we can start overwriting existing columns
		}
	}
	
}
