/*
 * Fires a copy of fireBall from this transform along its local back direction at speed, and
 * destroys it half a second later.
 */
using UnityEngine;
using System.Collections;

public class Shooter : MonoBehaviour {
	
	public Vector3 worldPosition;
	public Texture fire;
	public Rigidbody fireBall;
	public float speed;
	public float zPOS;
	public bool FireHold;
	public float curCharge;
	public double time;
	public float IncrementTime = 2f;
	public float IncrementBy = 2f;
	public IEnumerator cloneKill(Rigidbody clone)
	{
		yield return new WaitForSeconds(0.5f);
		Destroy(clone.gameObject);
	}
	public void FireBlast()
	{
		Rigidbody clone;
		clone = Instantiate(fireBall, transform.position, transform.rotation) as Rigidbody;
		// TransformDirection turns local back into world space, so the shot follows this object's
		// rotation.
		clone.velocity  = transform.TransformDirection(Vector3.back * speed);	
		StartCoroutine(cloneKill(clone));
	}
	
}
