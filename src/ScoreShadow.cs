/*
 * Shadow label: sits 0.005 below guiCopy and 1 unit lower on z, then copies its text every frame.
 */
using UnityEngine;

public class ScoreShadow : MonoBehaviour
{
	public GameObject guiCopy;

	void Awake()
	{
		transform.position = new Vector3(guiCopy.transform.position.x, guiCopy.transform.position.y - 0.005f, guiCopy.transform.position.z - 1f);
	}

	void Update()
	{
		guiText.text = guiCopy.guiText.text;
	}
}
