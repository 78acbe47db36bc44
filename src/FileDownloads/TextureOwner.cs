/*
 * Fetches the image at url when the object starts and uses it as its renderer's main texture.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class TextureOwner : MonoBehaviour
{
	public string url;

	public IEnumerator Start()
	{
		var www = new WWW(url);

		yield return www;

		renderer.material.mainTexture = www.texture;
	}

	public void Update()
	{
	}
}
