using UnityEngine;

public class CameraTool : MonoBehaviour {
	public string key;
	// Use this for initialization
	void Start () {
		// Set once at start. A missing key falls back to white through getStringColor.
		camera.backgroundColor = ColorTool.getColor (key);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
