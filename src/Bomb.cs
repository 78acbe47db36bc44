using UnityEngine;

public class Bomb : MonoBehaviour {

	public float bombRadius = 10f;
	public GameObject explosion;

	/// <summary>
	/// Puts the explosion at the bomb and hurts each enemy within bombRadius.
	/// </summary>
	public void Explode ()
	{
		Instantiate(explosion, transform.position, Quaternion.identity);

		foreach(GameObject en in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			if(Vector3.Distance(en.transform.position, transform.position) <= bombRadius)
				en.GetComponent<Enemy>().Hurt();
		}
	}
}
