/*
 * Offline screen: polls connectivity every frame, loads scene 0 once online, and draws a centered
 * prompt.
 */
using UnityEngine;

public class NotInternet : MonoBehaviour {
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (IsConnectedToInternet ()) {
			Application.LoadLevel(0);
				}
	}
	
	public bool IsConnectedToInternet()
	{
		try {
			if (OSHookBridge.isOnline ()) {
				return true;
			} else {
				return false;
			}
		}
		catch(System.Exception){
			return true;
		}
	}
	
	void OnGUI()
	{
		string text = "CONNECT TO INTERNET PLEASE...";
		// Width is estimated at 10 px per character, so 290 for this text.
		int width = text.Length * 10;
		
		GUI.Label(new Rect(Screen.width / 2 - width / 2, Screen.height / 2, width, 20), text);
	}
}
