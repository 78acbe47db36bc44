/*
 * Turns a bomb crate into a pickup. A player touching it adds one bomb to its LayBombs count and
 * destroys the whole root object. First ground contact plays the landing trigger and drops the
 * crate under its own physics.
 */
using UnityEngine;

public class BombPickup : MonoBehaviour
{
	public AudioClip pickupClip;

	private Animator anim;
	private bool landed = false;

	void Awake()
	{
		anim = transform.root.GetComponent<Animator>();
	}

	
	void OnTriggerEnter2D (Collider2D other)
	{
		if(other.tag == "Player")
		{
			AudioSource.PlayClipAtPoint(pickupClip, transform.position);
			other.GetComponent<LayBombs>().bombCount++;
			Destroy(transform.root.gameObject);
		}
		else if(other.tag == "ground" && !landed) // Check for collision with ground in case players drops bombs
		{
			anim.SetTrigger("Land");
			// Unparenting first lets the added Rigidbody2D move this object alone; the flag keeps
			// later ground contacts from adding another one.
			transform.parent = null;
			gameObject.AddComponent<Rigidbody2D>();
			landed = true;
		}
	}
}
