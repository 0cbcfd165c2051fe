/*
 * Spawns buildings on the back row. Each SpawnTime of accumulated time, SpawnPicker picks which
 * lanes to use, and SpawnObject places a building from the BuildingSpawner on Main onto the node
 * that each lane's GetNode trigger last saw. SpawnObject records the chosen building index, the
 * lane and the building on that Node.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackSpawnSpot : MonoBehaviour {

	public GameObject Main;
	public GameObject Lspawner;
	public GameObject Mspawner;
	public GameObject Rspawner;
	public List<GameObject> spawners;
	public int RandSpawn;
	public double time;
	public float SpawnTime;


	void Awake()
	{
		RandSpawn = Random.Range(0,3);

	}

	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		while(time > SpawnTime)
		{

			// A draw of 0 spends no time and draws again, so a due turn always ends in a spawn
			// attempt.
			RandSpawn = Random.Range(0,3);
			if(RandSpawn > 0)
			{
				SpawnPicker();
				time -= SpawnTime;
			}
		}
	}

	public void SpawnPicker()
	{
		RandSpawn = Random.Range(0,3);
		switch(RandSpawn)
		{
		case 3:
			SpawnObject(Lspawner.GetComponent<GetNode>().node, 0);
			SpawnObject(Mspawner.GetComponent<GetNode>().node , 1);
			SpawnObject(Rspawner.GetComponent<GetNode>().node , 2);
			break;
		case 2:
			int L1 = Random.Range(0,2);
			int L2 = Random.Range(0,2);
			// Equal draws fall back to lanes 0 and 2, so two different lanes are always used.
			if(L1 != L2)
			{
				SpawnObject(spawners[L1].GetComponent<GetNode>().node, L1);
				SpawnObject(spawners[L2].GetComponent<GetNode>().node , L2);
			}
			else
			{
				SpawnObject(Lspawner.GetComponent<GetNode>().node , 0);	
				SpawnObject(Rspawner.GetComponent<GetNode>().node , 2);
			}
			break;
		case 1:
			int lane = Random.Range(0,2);
			SpawnObject(spawners[lane].GetComponent<GetNode>().node, lane);
			break;
		}

	}

	public void SpawnObject(GameObject node, int lane)
	{
		if(!node.GetComponent<Node>().filled)
		{
			// BuildingPick stores its pick in list_index, which the next line reads, so the two
			// must stay in this order.
			GameObject obj = Instantiate(Main.GetComponent<BuildingSpawner>().Current_buildings[Main.GetComponent<BuildingSpawner>().BuildingPick()], node.transform.position, node.transform.rotation)as GameObject;
			node.GetComponent<Node>().index = Main.GetComponent<BuildingSpawner>().list_index;
			node.GetComponent<Node>().building = obj;
			node.GetComponent<Node>().filled = true;
			node.GetComponent<Node>().lane = lane; 
			obj.transform.localScale = Main.GetComponent<BuildingSpawner>().backScale;


			obj.transform.parent = node.transform;
			obj.transform.localRotation = Quaternion.Euler(new Vector3(0,Random.Range(-45, 45),0));
		}
	}
	
}
