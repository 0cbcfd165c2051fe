using UnityEngine;

public class SphereRotate : MonoBehaviour {
	public float Xrot;
	public float Yrot;
	public float Zrot;

	// Use this for initialization


	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rates are in degrees per second, independent of frame rate.
		transform.Rotate(Xrot*Time.deltaTime, Yrot*Time.deltaTime, Zrot*Time.deltaTime);
	}
}
