using UnityEngine;

/// <summary>
/// Kills whatever enters its trigger. A player death also stops the camera follow and reloads the
/// scene.
/// </summary>
public class Remover : MonoBehaviour
{
	public GameObject splash;

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.tag == "Player")
		{
			/* Looking for the camera to disable. We need to disable the script otherwise the camera will be never moved when dead. */
			Behaviour camera_b = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<FollowPlayer>();
			camera_b.enabled = false;

			/* If the health bar is active then hidden it. */
			if (GameObject.FindGameObjectWithTag("HealthBar").activeSelf)
				GameObject.FindGameObjectWithTag("HealthBar").SetActive(false);

			/* Instantiate the splash where the player is and destroy the player. */
			Instantiate(splash, col.transform.position, transform.rotation);

			Destroy(col.gameObject);

			/* restart the game */
			StartCoroutine("ReloadGame");
		} else
		{
			/* Instantiate the splash where the object is and destroy the object. */
			Instantiate(splash, col.transform.position, transform.rotation);

			Destroy(col.gameObject);
		}
	}

	/* A small and basic function for a 2secs simple timer. */
	System.Collections.IEnumerator ReloadGame()
	{
		/* Wait the timer before keep to do the rest of the code */
		yield return new WaitForSeconds(2);
		
		// Reloads the current scene, which resets every scene object.
		Application.LoadLevel(Application.loadedLevel);
	}
}
