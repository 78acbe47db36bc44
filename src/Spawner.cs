/*
 * Periodically spawns a random enemy prefab at this position and replays the child particle
 * effects.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
	public GameObject[] enemies;
	public float spawnTime = 5f;
	public float spawnDelay = 3f;

	void Start()
	{
		// First spawn after spawnDelay, then one every spawnTime seconds.
		InvokeRepeating("Spawn", spawnDelay, spawnTime);
	}

	void Spawn()
	{
		// Integer Range excludes Length, so every index stays in bounds.
		int enemyIndex = Random.Range(0, enemies.Length);

		Instantiate(enemies[enemyIndex], transform.position, transform.rotation);

		foreach (ParticleSystem _particle in GetComponentsInChildren<ParticleSystem>())
		{
			_particle.Play();
		}
	}
}
