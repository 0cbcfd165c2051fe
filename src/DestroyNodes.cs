/*
 * Empties any Node entering the trigger: it is marked unfilled and its building is destroyed.
 */
using UnityEngine;

public class DestroyNodes : MonoBehaviour {

	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.GetComponent<Node>())
		{
			GameObject tempBuild = other.gameObject.GetComponent<Node>().building;
			other.gameObject.GetComponent<Node>().filled = false;
			
			Destroy(tempBuild);
		}
	}
}
