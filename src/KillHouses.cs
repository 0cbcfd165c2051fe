/*
 * Empties a filled Node entering the trigger: it is marked unfilled, its building is destroyed and
 * the reference is cleared.
 */
using UnityEngine;

public class KillHouses : MonoBehaviour {

	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.GetComponent<Node>() && other.gameObject.GetComponent<Node>().filled)
		{
			GameObject tempBuild = other.gameObject.GetComponent<Node>().building;
			other.gameObject.GetComponent<Node>().filled = false;
			
			Destroy(tempBuild);
			other.gameObject.GetComponent<Node>().building = null;
		}
	}
}
