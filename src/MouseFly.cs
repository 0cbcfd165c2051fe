using UnityEngine;
using System.Collections;

public class MouseFly : MonoBehaviour {

	/// <summary>
	/// Holds the DragonUnit to increment Fire for the Gui to rely off of
	/// </summary>

	public DragonUnit dragon;

	public float IncrementTime = 2f;
	public float IncrementBy = 2f;
	/// <summary>
	/// Above this is mainly a variation of what charges the fireball Increment every 2 seconds
	/// </summary>
	public Vector3 worldPosition;
	public Texture fire;
	public Rigidbody fireBall;

	public float speed;
	public float zPOS;
	public bool FireHold;
	public float curCharge;
	public double time;
	public AudioSource audio_source;
	public AudioClip sound_clip;
	void Start () 
	{
		Screen.showCursor = false;
	}

	void Update () {
		time += Time.deltaTime;
		// Recharges IncrementBy every IncrementTime seconds. The cap check runs before adding, so
		// charge can reach up to 11 with the default values.
		while(time > IncrementTime)
		{
			if(dragon.FireCharge < 10)
			{
				dragon.FireCharge += IncrementBy;
			}
			time -= IncrementTime;
		}
		attachObjectToMouse();
		// Fires once per press, not while held; releasing either stops the cone.
		if(Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
		{
			if(dragon.FireCharge > 0)
			{
				FireBlast(dragon.DragonType);
				FireHold = true;
				audio_source.PlayOneShot(sound_clip);
			}
		}

		if(Input.GetMouseButtonUp(0) || Input.GetKeyUp(KeyCode.Space))
		{
			dragon.StopFire();
			FireHold = false;
		}

	}
	public void FireDecrement()
	{
	}
	public IEnumerator cloneKill(Rigidbody clone)
	{
		yield return new WaitForSeconds(0.5f);
		Destroy(clone.gameObject);
	}
	public void FireBlast(int attackType)
	{
		switch(attackType)
		{
		case 1:
			dragon.Cone();
			// Each press of the cone costs one charge. The charge can go negative only if it was
			// below 1 but above 0.
			dragon.FireCharge--;
			Debug.Log("Holding Down");
			break;
		case 2 :
			Rigidbody clone;
			clone = Instantiate(fireBall, transform.position, transform.rotation) as Rigidbody;
			// Shoots along local back, since LookAt points forward toward the mouse.
			clone.velocity  = transform.TransformDirection(Vector3.back * speed);	
			StartCoroutine(cloneKill(clone));
			dragon.FireCharge--;
			dragon.FireBall();
			break;
		case 3:
			dragon.FireBreath();
			break;
		default:
			break;
		}
	}
	private void attachObjectToMouse()
	{
		Vector3 ScreenPosition = Input.mousePosition;
		ScreenPosition.z = zPOS;
		Vector3 WorldPostion = Camera.mainCamera.ScreenToWorldPoint(ScreenPosition);
		// Scaling by 0.85 keeps the dragon short of the point it looks at, so the facing stays
		// defined.
		gameObject.transform.position = WorldPostion*.85f;		
		
		gameObject.transform.LookAt(WorldPostion);
	}

	private void OnMouseDown() 
	{
		Debug.Log("Firing Fire");
	}
}
