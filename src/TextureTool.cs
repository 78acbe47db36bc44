using UnityEngine;
using System.Collections;

public class TextureTool : MonoBehaviour {
	public string url;

	IEnumerator Start ()
	{
		//	download the new texture
		WWW www = new WWW("jar:file://" + Application.dataPath + "!/assets/" + JsonTools.getString(url));
		yield return www;
	
		Texture t = null;
		Debug.Log("TextureTool www.err:" + www.error);
		// Short or empty paths leave the material's current texture unchanged.
		if( (JsonTools.getString(url) ?? "").Length > 2) {

			// get the new texture
			t = www.texture;
			
			print ("TextureTool texture:" + t);
			
			// assign the new texture
			if ( t != null )
			{
				// Accessing the material property creates a per-object material instance.
				renderer.material.mainTexture = t;
			}
		}
	}
	 // Update is called once per frame
	void Update () {
	}
}
