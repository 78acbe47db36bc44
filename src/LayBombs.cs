using UnityEngine;

public class LayBombs : MonoBehaviour {

	// Raised by BombPickup when the player takes a crate.
	public int bombCount = 0;
	public GameObject bomb;

	void Update ()
	{
		// The bomb button lays a bomb at the player only while one is in hand.
		if(Input.GetButtonDown("Fire2") && bombCount > 0)
		{
			bombCount--;
			Instantiate(bomb, transform.position, transform.rotation);
		}
	}
}
