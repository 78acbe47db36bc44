/*
 * Toggles its collider on a random period and makes each Enemy entering it jump.
 */
using UnityEngine;

public class Jumper : MonoBehaviour {

	private float rand;
	private bool isTrig = true;

	void Awake()
	{
		// The integer overload yields 1 or 2, so the toggle period is one or two seconds.
		rand = Random.Range(1, 3);
		InvokeRepeating( "SwitchTrigger", rand, rand );
	}


	void SwitchTrigger()
	{
		isTrig = !isTrig;
		collider2D.enabled = isTrig;
	}


	void FixedUpdate () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.collider2D.tag == "Enemy")
		{
			other.GetComponent<Enemy>().Jump();
		}
	}
}
