/*
 * Paints ground tiles under this object with its side's texture and scores each repaint. Start
 * picks player or enemy art from the tag and starts LoadTexture. LoadTexture fetches a file named
 * by a JsonTools key and keeps it only if it is 32 by 32, otherwise it falls back to a Resources
 * texture. Once a texture is set, FixedUpdate casts downward every physics step. A tile that still
 * has the blue base texture, or carries the other side's texture name, gets this side's texture
 * and a States.Score call.
 */
using System.Collections;
using UnityEngine;

public class ColorChanger : MonoBehaviour {
	
	private const string RED_BLOCK = "RedPanel";
	private const string GREEN_BLOCK = "GreenPanel";
	private const string BLUE_BLOCK = "BluePanel";

	private enum ColorType {Player, Enemy}

	private int mask;
	private Texture2D blueTexture;
	private Texture2D redTexture;
	private Texture2D greenTexture;

	public string playerColor;
	public string enemyColor;

	// Use this for initialization
	void Start () { 

		print("LoadTexture name:" + gameObject.name);
		// Bit mask for the "Ground" layer, so the raycast only returns hits on that layer.
		mask = 1 << LayerMask.NameToLayer("Ground");
	
		// Load base texture
		blueTexture = Resources.Load<Texture2D>(BLUE_BLOCK);

		// Load texture for player or enemy
		if (gameObject.tag == "Player")
			StartCoroutine(LoadTexture(playerColor, ColorType.Player));
		else
			StartCoroutine(LoadTexture(enemyColor, ColorType.Enemy));

	}
	
	void FixedUpdate () {
		// Paints only once LoadTexture has set this side's tile art.
		if (greenTexture != null || redTexture != null)
			CastRayToNormal();
	}

	void CastRayToNormal(){

		Debug.DrawRay(transform.position, -Vector2.up);
		// Casts 3 units straight down. The first ground hit that is neither the blue base nor the
		// opposing colour ends the whole scan through the return branches.
		RaycastHit2D[] hit = Physics2D.RaycastAll(transform.position, -Vector2.up, 3, mask);
		
		foreach(RaycastHit2D h in hit)
		{
			if(h.collider.tag == "ground")
			{
				//для игрока

				if(transform.tag == "Player")
				{
					if(h.collider.renderer.material != null)
						if(h.collider.renderer.material.mainTexture == blueTexture || h.collider.renderer.material.mainTexture.name == RED_BLOCK)
						{
							h.collider.renderer.material.mainTexture = greenTexture;
							States.Score("Player");
						}
						else
							return;
					else
						return;
	
				}
				
				//для врагов
				
				else if(transform.tag == "Enemy")
				{
					if(h.collider.renderer.material != null)
						if(h.collider.renderer.material.mainTexture == blueTexture || h.collider.renderer.material.mainTexture.name == GREEN_BLOCK)
						{
							h.collider.renderer.material.mainTexture = redTexture;
							States.Score("Enemy");
						}
						else
							return;
					else
						return;
				}
			}
		}
	}


	IEnumerator LoadTexture (string key, ColorType type)
	{
		print ("LoadTexture path:jar:file://" +Application.dataPath+"!/assets/" + JsonTools.getString(key));


		WWW www = new WWW("jar:file://" +Application.dataPath+"!/assets/" + JsonTools.getString(key));
		yield return www;
		
		do{} while(!www.isDone);
		
		Texture2D t = null;

		Debug.Log("LoadTexture www.error:" + www.error);
		// A key whose string is null or at most two characters long ignores the download and
		// reaches the fallback below.
		if ((JsonTools.getString(key) ?? "").Length > 2) {
						t = www.texture;
						Debug.Log ("LoadTexture t: " + t);
						if (t != null && t.height == 32 && t.width == 32) {
								print ("LoadTexture Loaded!");
								
								if (type == ColorType.Enemy) {
										redTexture = t;
										// Naming the texture lets the opposite side recognise it
										// by name when it decides whether to repaint.
										redTexture.name = RED_BLOCK;
								} else {
										greenTexture = t;
										greenTexture.name = GREEN_BLOCK;
								}
						}


				}


		// Если не загрузилась одзначаем стандартную текстуру
		if (type == ColorType.Enemy && redTexture == null)
			redTexture = Resources.Load<Texture2D>(RED_BLOCK);
		if (type == ColorType.Player && greenTexture == null)
			greenTexture = Resources.Load<Texture2D>(GREEN_BLOCK);
	
	}

}
