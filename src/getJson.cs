/*
 * Reads the packaged settings.json into JsonTools.json, then loads level 1, showing a centered
 * loading message meanwhile.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class getJson:MonoBehaviour
{
    IEnumerator Start()
    {
        //	download the new texture
        WWW www = new WWW("jar:file://" + Application.dataPath + "!/assets/settings.json");
		yield return www;
		// Set before LoadLevel so the next level's components can read it.
		JsonTools.json=www.text;
		Debug.Log(www.text);
        Application.LoadLevel(1);
    }
    void Update()
    { }
    void OnGUI()
    {
        
        string text = "OPEN DATA...";
        int width = text.Length * 10;
        GUI.Label(new Rect(Screen.width / 2 - width / 2, Screen.height / 2, width, 20), text); 
    }
}
