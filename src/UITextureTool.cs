/*
 * Loads an image from the app's packaged assets, named by the JsonTools value under url, and puts
 * it on the attached UITexture.
 */
using UnityEngine;
using System.Collections;

public class UITextureTool : MonoBehaviour {
	
	public string url;
	private UITexture txr;
	 
	/// <summary>
	/// Awake caches the UITexture before Start's coroutine needs it.
	/// </summary>
	void Awake()
	{
		txr = GetComponent<UITexture>();
	}
	 
	IEnumerator Start ()
	{
		//	download the new texture
		WWW www = new WWW("jar:file://" + Application.dataPath + "!/assets/" + JsonTools.getString(url));
		yield return www;
		
		Debug.Log ("www.error:" + www.error);
		// get the new texture
		Texture2D t = null;
		t = www.texture;
		print ("UITextureTool texture:" + t);
		
		if ( (JsonTools.getString(url) ?? "").Length > 2 && t != null && txr != null )
		{
			// assign the new texture
			txr.mainTexture = t;
		}
		 
	}
}
