using UnityEngine;

public class Enemy : MonoBehaviour {

	// Negative values walk left.
	public float moveSpeed = -2f;
	public float jumpSpeed = 5f;
	public int HP = 2;

	void FixedUpdate ()
	{
		// Walks along the ground, so its ColorChanger paints the tiles below.
		rigidbody2D.velocity = new Vector2(moveSpeed, rigidbody2D.velocity.y);
	}

	public void Jump ()
	{
		rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, jumpSpeed);
	}

	/// <summary>
	/// Takes a hit point; with none left the enemy is destroyed.
	/// </summary>
	public void Hurt ()
	{
		HP--;

		if(HP <= 0)
			Destroy(gameObject);
	}
}
