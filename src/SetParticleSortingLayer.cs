/*
 * Moves this object's particle renderer onto the configured sorting layer at Start.
 */
using UnityEngine;

public class SetParticleSortingLayer : MonoBehaviour
{
	public string sortingLayerName;

	void Start()
	{
		particleSystem.renderer.sortingLayerName = sortingLayerName;
	}
}
