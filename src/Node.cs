/*
 * Per-spot state: whether it is filled, its lane, its building and that building's index.
 */
using UnityEngine;

public class Node : MonoBehaviour {

	public bool filled;
	public int lane;
	public GameObject building;
	public int index;
}
