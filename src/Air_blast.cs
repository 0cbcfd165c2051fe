using UnityEngine;

public class Air_blast : MonoBehaviour {
	public float time;
	public float spawnTime;
	private int randNumb;
	public GameObject Lane1;
	public GameObject Lane2;
	public GameObject node;
	public GameObject warning_prefab;
	// Use this for initialization
	void Start () {		
		foreach(Transform child in Lane1.transform)
		{
			if(!child.gameObject.GetComponent<shooter_node>())
			{
				child.gameObject.AddComponent<shooter_node>();
			}
		}
		foreach(Transform child in Lane2.transform)
		{
			if(!child.gameObject.GetComponent<shooter_node>())
			{
				child.gameObject.AddComponent<shooter_node>();
			}

		}
	
	}
	
	// Update is called once per frame
	void Update () {
		// Accumulates frame time; each spawn consumes one spawnTime, so a long frame can take
		// several spawn turns at once.
		time += Time.deltaTime;

		while(time > spawnTime)
		{
			// No node has been touched yet: keep one spawn due, drop the rest of the wait, and stop
			// rather than loop forever waiting for one.
			if(node == null)
			{
				time = spawnTime;
				break;
			}

			// Half of the rolls (2 or 3 out of 0..3) spawn. The other half leave time unchanged,
			// so the loop simply rolls again in the same frame.
			randNumb = Random.Range(0,4);
			if(randNumb >= 2 && node != null)
			{
				SpawnPicker();
				time -= spawnTime;
			}
		}
	}





	void SpawnPicker()
	{
		SpawnWarning();
	}
	/// <summary>
	/// Remembers the last lane node passed so the next warning is placed there.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<shooter_node>() != null)
		{
			node = other.gameObject;
		}
	}
	void SpawnWarning()
	{
		// A node keeps its one warning; no second one is stacked on it.
		if(node.GetComponent<shooter_node>().filled)
		{
			return;
		}
		GameObject warning = Instantiate(warning_prefab ,node.transform.position, node.transform.rotation)as GameObject;
		// Marking the node filled is what lets AirBlastTrigger fire when this node reaches it.
		node.GetComponent<shooter_node>().filled = true;
		node.GetComponent<shooter_node>().warning = warning;
		warning.transform.parent = node.transform;
	}
	
}
