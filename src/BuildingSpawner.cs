/*
 * Holds the building set and the lane nodes that the spawners share. Start builds masterList and
 * calls ListLoad, which gives every child of the six lane parents a Node and sorts it into its
 * list. The lane*_F children also get lane 0, 1 or 2. FrontHouseSpawn places a building on a front
 * node, and BuildingPick chooses which building the back spawner uses.
 */
using UnityEngine;
using System.Collections.Generic;





public class BuildingSpawner : MonoBehaviour {

	//The objects current on-scene
	public List<GameObject> Current_buildings;
	//Child objects that populate to the list above
	public List<GameObject> spawnNodes_c_L1;
	public List<GameObject> spawnNodes_c_L2;
	public List<GameObject> spawnNodes_c_L3;
//Lanes
	public List<GameObject> spawnNodes_f_L1;
	public List<GameObject> spawnNodes_f_L2;
	public List<GameObject> spawnNodes_f_L3;
//Lanes Location
	public GameObject lane1_F;
	public GameObject lane2_F;
	public GameObject lane3_F;

	public GameObject lane1_B;
	public GameObject lane2_B;
	public GameObject lane3_B;

	public Vector3 backScale;
	public Vector3 frontScale;
	//Prebuild Prefabs
	public List<GameObject> Spawn_objects;
	
	//Masterlist to iterate through
	public List<List<GameObject>> masterList;
	
	private double time;
	public float SpawnTime;
	public int randNode;
	public int	randList;
	public int list_index;



	// Use this for initialization
	void Start () {	
		masterList = new List<List<GameObject>>();
		ListLoad();
	}
	void ListLoad()
	{
		foreach(Transform child in lane1_F.transform)
		{
			child.gameObject.AddComponent<Node>();
			spawnNodes_c_L1.Add(child.gameObject);
			child.gameObject.GetComponent<Node>().lane = 0;

		}
		foreach(Transform child in lane2_F.transform)
		{
			child.gameObject.AddComponent<Node>();
			spawnNodes_c_L2.Add(child.gameObject);
			child.gameObject.GetComponent<Node>().lane = 1;

		}
		foreach(Transform child in lane3_F.transform)
		{
			child.gameObject.AddComponent<Node>();
			spawnNodes_c_L3.Add(child.gameObject);
			child.gameObject.GetComponent<Node>().lane = 2;

		}
		foreach(Transform child in lane1_B.transform)
		{
			child.gameObject.AddComponent<Node>();
			spawnNodes_f_L1.Add(child.gameObject);
		}
		foreach(Transform child in lane2_B.transform)
		{
			child.gameObject.AddComponent<Node>();
			spawnNodes_f_L2.Add(child.gameObject);
		}
		foreach(Transform child in lane3_B.transform)
		{
			child.gameObject.AddComponent<Node>();
			spawnNodes_f_L3.Add(child.gameObject);
		}
		// masterList holds only the three lists filled from the lane*_B parents.
		masterList.Add(spawnNodes_f_L1);
		masterList.Add(spawnNodes_f_L2);
		masterList.Add(spawnNodes_f_L3);
	}

	//Spawning Functions	
	public void FrontHouseSpawn(GameObject nodePos , int index)
	{

		// Skips a missing, Node-less or already filled node, and drops any index beyond the end of
		// Current_buildings.
		if(nodePos != null && nodePos.GetComponent<Node>() && nodePos.GetComponent<Node>().filled == false && index < Current_buildings.Count)
		{	

			GameObject main = Instantiate(Current_buildings[index], nodePos.transform.position, nodePos.transform.rotation)as GameObject;
			// Front buildings get half of frontScale; for example, a frontScale of (2,2,2) gives
			// (1,1,1).
			main.transform.localScale = frontScale / 2;
			if(nodePos.GetComponent<Node>())
			{
				nodePos.GetComponent<Node>().building = main;
				nodePos.GetComponent<Node>().filled = true;
			}
			main.transform.parent = nodePos.transform;
			// Integer Random.Range excludes its top value, so the yaw is -45 to 44 degrees.
			main.transform.localRotation = Quaternion.Euler(new Vector3(0,Random.Range(-45, 45),0));
		}
	}
	public int BuildingPick()
	{
		// Returns 0 to Count-1 and keeps it in list_index for BackSpawnSpot to store on the node.
		return list_index = Random.Range(0, Current_buildings.Count) ;
	}
}
