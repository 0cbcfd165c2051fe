/*
 * When a filled Node enters, records it and its building index, asks BuildingTransfer to copy the
 * building forward, then clears the node 0.2 seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class GetBuildings : MonoBehaviour {

	public GameObject BuildingNode;
	public GameObject MainController;

	public int build_index;

	

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.GetComponent<Node>() && other.gameObject.GetComponent<Node>().filled)
		{

			BuildingNode = other.gameObject;
			build_index = other.gameObject.GetComponent<Node>().index;
			// Spawn reads BuildingNode and build_index, so both are set first.
			MainController.GetComponent<BuildingTransfer>().Spawn();
			StartCoroutine(ClearHouse(BuildingNode));
		}

	}



	// The node is handed in, so a second node entering during the wait does not take its place.
	IEnumerator ClearHouse(GameObject BuildingNode)
	{

		yield return new WaitForSeconds(0.2f);
		if(BuildingNode.transform.childCount >= 0)
		{
			for(int i = 0 ; i < BuildingNode.transform.childCount; i++)
			{
				// Destroy takes effect after the frame, so childCount stays fixed and the loop
				// reaches every child.
				Destroy(BuildingNode.transform.GetChild(i).gameObject);
				BuildingNode.GetComponent<Node>().filled = false;
				BuildingNode.GetComponent<Node>().building = null;
				BuildingNode.GetComponent<Node>().index = 0;
			}
		}
	}
}
