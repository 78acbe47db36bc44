/*
 * Projectile that destroys itself after two seconds unless a trigger contact removes it sooner;
 * contacts with the Player are ignored.
 */
using UnityEngine;

public class Rocket : MonoBehaviour
{
	public GameObject explosion = null;

	void Start()
	{
		Destroy(gameObject, 2);
	}

	void OnExplode()
	{
		// Random spin around z so repeated explosions look different.
		Quaternion _rotation = Quaternion.Euler(0, 0, Random.Range(0f, 360f));

		Instantiate(explosion, transform.position, _rotation);
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Enemy")
		{
			col.gameObject.GetComponent<Enemy>().Hurt();
			OnExplode();
			Destroy(gameObject);
		} 
		else if (col.tag == "BombPickup")
		{
			col.gameObject.GetComponent<Bomb>().Explode();
			// Removes the pickup's whole hierarchy, and OnExplode is not called here.
			Destroy(col.transform.root.gameObject);
			Destroy(gameObject);
		} 
		else if (col.gameObject.tag != "Player")
		{
			OnExplode();
			Destroy(gameObject);
		}
	}
}
