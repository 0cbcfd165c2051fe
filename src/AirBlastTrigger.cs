/*
 * Fires an air blast from a random cannon whenever a warned shooter_node passes through this
 * trigger; Start first fills the two cannon lists from the children of Cannon1 and Cannon2.
 */
using UnityEngine;
using System.Collections.Generic;

public class AirBlastTrigger : MonoBehaviour {

	public GameObject Cannon1;
	public GameObject Cannon2;
	public List<GameObject> cannons1;
	public List<GameObject> cannons2;
	// Use this for initialization
	void Start () {

		foreach(Transform child in Cannon1.transform)
		{
			cannons1.Add(child.gameObject);
		}
		foreach(Transform child in Cannon2.transform)
		{
			cannons2.Add(child.gameObject);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<shooter_node>() && other.GetComponent<shooter_node>().filled == true)
		{
			CannonPick().GetComponent<Shooter>().FireBlast();
		}

	}
	GameObject CannonPick()
	{
		int group = Random.Range(0,2);
		// The index runs 0 to 7, so each list needs at least eight cannons.
		int index = Random.Range(0,8);
		if(group == 1){
			return cannons1[index];
		}
		else
		{
			return cannons2[index];
		}

	}
}
