/*
 * Tilts the object about its local x axis while A or D is held, A one way and D the other.
 */
using UnityEngine;

public class CircleMove : MonoBehaviour {
	public Vector3 moveDir;
	public float radius;

	private float xRot = 5f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKey(KeyCode.A))
		{
			Debug.Log("hitting left");
			// The step grows by the Vertical axis each frame; with no vertical input it stays at 5
			// degrees per frame.
			xRot += Input.GetAxis("Vertical");
			transform.localEulerAngles += new Vector3(xRot, 0 ,0);
		}
		if(Input.GetKey(KeyCode.D))
		{
			Debug.Log("hitting right");
			xRot += Input.GetAxis("Vertical");
			transform.localEulerAngles -= new Vector3(xRot, 0 ,0);
		}
	}
	
}
