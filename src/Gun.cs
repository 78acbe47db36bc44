/*
 * Fires rockets from this transform when Fire1 is pressed and the root's PlayerControl allows
 * shooting, playing the Shoot trigger on the root Animator.
 */
using UnityEngine;

public class Gun : MonoBehaviour {

	public Rigidbody2D rocket;
	public float speed = 20f;
	
	private PlayerControl playerCtrl;
	private Animator anim;

	
	 
	void Awake()
	{
		anim = transform.root.gameObject.GetComponent<Animator>();
		playerCtrl = transform.root.GetComponent<PlayerControl>();
	}
	

	void Update () {

		if(Input.GetButtonDown("Fire1") && playerCtrl.IsMustShoot) 
		{
			anim.SetTrigger("Shoot");
			
			// Facing left rotates the rocket by 180 degrees and negates its velocity, so a speed
			// of 20 gives -20 on x.
			if(playerCtrl.facingRight)
			{
				Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(new Vector3(0,0,0))) as Rigidbody2D;
				bulletInstance.velocity = new Vector2(speed, 0);
			}
			else
			{
				Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(new Vector3(0,0,180f))) as Rigidbody2D;
				bulletInstance.velocity = new Vector2(-speed, 0);
			}
		}
	}
}
