/*
 * Destroys any nut-tagged object it touches and sets this object's PlayerControl Bonus flag.
 */
using UnityEngine;

public class PickUpNut : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other) {
		if(other.collider2D.tag == "nut")
		{
			Destroy(other.gameObject);
			GetComponent<PlayerControl>().Bonus = true;
		}
	}
}
