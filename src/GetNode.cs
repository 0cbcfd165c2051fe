/*
 * Remembers the last collider with a Node that entered this trigger.
 */
using UnityEngine;

public class GetNode : MonoBehaviour {

	public GameObject node;
	void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<Node>())
		{
			node = other.gameObject;
		}
	}
}
