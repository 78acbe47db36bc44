/*
 * Keeps this object at a fixed offset from the Player-tagged object found once in Awake.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour {

	public Vector3 offset;
	private Transform player;

	
	void Awake () 
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	

	void Update () {
		transform.position = player.position + offset;
	}
}
