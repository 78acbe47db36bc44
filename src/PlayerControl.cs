using UnityEngine;

public class PlayerControl : MonoBehaviour {

	public float moveSpeed = 5f;
	public bool facingRight = true;
	// Set by PickUpNut when the player takes a nut.
	public bool Bonus = false;

	/// <summary>
	/// The nut's bonus is what lets the player shoot.
	/// </summary>
	public bool IsMustShoot {
		get { return Bonus; }
	}

	void FixedUpdate ()
	{
		float h = Input.GetAxis("Horizontal");

		rigidbody2D.velocity = new Vector2(h * moveSpeed, rigidbody2D.velocity.y);

		// The sprite turns with the direction of movement.
		if((h > 0 && !facingRight) || (h < 0 && facingRight))
			Flip();
	}

	void Flip ()
	{
		facingRight = !facingRight;

		Vector3 scale = transform.localScale;
		scale.x *= -1;
		transform.localScale = scale;
	}
}
