/*
 * Sets a building on fire when a fireball clone hits it: it plays its sound, swaps in the fire
 * texture, frees the parent Node, hands Point_Value to the Scoreboard and destroys itself 0.2
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class Burn : MonoBehaviour {
	
	public Texture fire;
	public int Point_Value;

	private GameObject scoreboard;
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.name == "fireball(Clone)")
		{
			scoreboard = GameObject.FindGameObjectWithTag("Scoreboard");
			GetComponent<AudioSource>().Play();
			renderer.material.mainTexture = fire;
			if(transform.parent.gameObject.GetComponent<Node>())
			{
				transform.parent.gameObject.GetComponent<Node>().filled = false;
			}

			// Scoreboard adds pointValue on its next Update and clears pointtrigger.
			scoreboard.GetComponent<Scoreboard>().pointValue = Point_Value;
			scoreboard.GetComponent<Scoreboard>().pointtrigger = true;
			StartCoroutine(Destro());
		}
	}
	IEnumerator Destro()
	{
		yield return new  WaitForSeconds(0.2f);
		if(this.gameObject != null)
		{
			Destroy(this.gameObject);
		}
	}
}
