/*
 * Holds the dragon's fire charge, type, fire cone and health. Cone shows the cone only while
 * charge remains, and StopFire hides it.
 */
using UnityEngine;

public class DragonUnit : MonoBehaviour {


	
	public float FireCharge;
	public int DragonType;
	public GameObject fireCone;
	public int Health;

	
	public void Cone()
	{

		if(FireCharge > 0)
		{
			fireCone.SetActiveRecursively(true);
		}


	}
	public void FireBall()
	{
	}
	public void FireBreath()
	{
	}
	public void StopFire()
	{
		fireCone.SetActiveRecursively(false);
	}


	void OnTriggerEnter(Collider other)
	{
		Debug.Log("HIT ONCE");
		// Health stops at 1, so a hit at 1 leaves it unchanged.
		if(Health > 1)
		{
			Health--;
		}
	}

}
