/*
 * Moves buildings from back to front. GetBuildings calls Spawn when a filled node reaches one of
 * its triggers. Then, for each lane whose trigger holds a node with a building, a copy chosen by
 * the saved build_index is placed on the node that the matching spawn trigger's GetNode last
 * recorded.
 */
using UnityEngine;


public class BuildingTransfer : MonoBehaviour {

	public GameObject GetTriggerL;
	public GameObject GetTriggerM;
	public GameObject GetTriggerR;
	public GameObject SpawnTrigger_L;
	public GameObject SpawnTrigger_M;
	public GameObject SpawnTrigger_R;
	public GameObject MainController;


	public void Spawn()
	{
		if(GetTriggerL.GetComponent<GetBuildings>().BuildingNode != null && GetTriggerL.GetComponent<GetBuildings>().BuildingNode.GetComponent<Node>().building != null)
		{
				MainController.GetComponent<BuildingSpawner>().FrontHouseSpawn(SpawnTrigger_L.GetComponent<GetNode>().node , GetTriggerL.GetComponent<GetBuildings>().build_index);	
		}

		if(GetTriggerM.GetComponent<GetBuildings>().BuildingNode != null && GetTriggerM.GetComponent<GetBuildings>().BuildingNode.GetComponent<Node>().building != null)
		{
				MainController.GetComponent<BuildingSpawner>().FrontHouseSpawn(SpawnTrigger_M.GetComponent<GetNode>().node , GetTriggerM.GetComponent<GetBuildings>().build_index);	
		}
		if(GetTriggerR.GetComponent<GetBuildings>().BuildingNode != null && GetTriggerR.GetComponent<GetBuildings>().BuildingNode.GetComponent<Node>().building != null)
		{
			MainController.GetComponent<BuildingSpawner>().FrontHouseSpawn(SpawnTrigger_R.GetComponent<GetNode>().node , GetTriggerR.GetComponent<GetBuildings>().build_index);	
		}



	}
	

}
