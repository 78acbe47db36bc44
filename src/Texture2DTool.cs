using UnityEngine;
using System.Collections;

public class Texture2DTool : MonoBehaviour {
	
	public string url;
	 
	void Awake ()
	{
		// disable for one frame to avoid the unscaled picture flashing before the texture appears
		gameObject.renderer.enabled = false;
	}
	 
	IEnumerator Start ()
	{
		//	download the new texture
		WWW www = new WWW("jar:file://" + Application.dataPath + "!/assets/" + JsonTools.getString(url));
		yield return www;
		
		Debug.Log ("wwww.error:" + www.error);
		// get the new texture
		Texture2D t = null;
		t = www.texture;
 
		// Keys resolving to two characters or fewer are treated as no image; the existing sprite
		// is kept.
		if ( (JsonTools.getString(url) ?? "").Length > 2 && t != null )
		{
			// assign the new texture
			SpriteRenderer sr = GetComponent<SpriteRenderer> ();
			// Pivot at the centre and 50 pixels per unit, so a 100 pixel wide image spans 2 world
			// units.
			Sprite sprite = Sprite.Create(t, new Rect(0,0,t.width,t.height), new Vector2(0.5f,0.5f), 50);
			if ( sr != null )
			{
				sr.sprite = sprite;
			}
		}
        // Shown again even when loading failed, so the object never stays hidden.
        SpriteRenderer render = GetComponent<SpriteRenderer>();
        render.enabled = true;
		// texture is set, show the card
		gameObject.renderer.enabled = true;
	}
    void Update()
    {
    }
    void OnGUI()
    {
    }
}
