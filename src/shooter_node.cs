/*
 * Marks a spot cannons aim at: filled once it holds a warning, which warning references.
 */
using UnityEngine;

public class shooter_node : MonoBehaviour {
	public bool filled;
	public GameObject warning;
}
