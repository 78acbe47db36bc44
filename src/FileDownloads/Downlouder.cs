/*
 * Saves downloaded files into a data folder under the persistent data path, and prints that path
 * with the latest error on screen. Start makes the folder, then starts one coroutine per entry,
 * which waits for the request and writes its bytes.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Downlouder : MonoBehaviour
{
	public string path = string.Empty;
	public object err;
	
	public IEnumerator SaveDownloaded(string url, string filename)
	{
		Debug.Log("Attempting to download this file: " + filename);
		var www = new WWW(url);
			
		yield return www;
		
		// A failed download is shown on screen and writes nothing.
		if (www.error != null)
		{
			err = www.error;
			yield break;
		}
		var bytes = www.bytes;
		
		System.IO.File.WriteAllBytes(Application.persistentDataPath + "/data/" + filename, bytes);
		
		Debug.Log("succses: " + filename);
	}

	public fileToDownloud[] mas;
	public void Start()
	{
		try
		{
			System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/data/" );
			// Only the first two entries are used; with fewer, indexing throws and the exception
			// lands in err.
			StartCoroutine(SaveDownloaded(mas[0].url, mas[0].filename));
			StartCoroutine(SaveDownloaded(mas[1].url, mas[1].filename));

		}
		catch (Exception e)
		{
			err = e;
		}
	}
	
	public void Update()
	{
	}
	
	public void OnGUI()
	{
		GUI.Label ( new Rect ( 10, 10, 100, 200) ,Application.persistentDataPath + "\n" + err);
	}
}
