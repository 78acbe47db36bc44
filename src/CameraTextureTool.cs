using UnityEngine;

public class CameraTextureTool : MonoBehaviour {
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
}
