/*
 * Each time it is enabled, shows one of the two path meshes at random, half the time each, and
 * hides the other.
 */
using UnityEngine;

public class RandomWorld : MonoBehaviour
{
	public GameObject pathAMesh;
	public GameObject pathBMesh;

	void OnEnable()
	{
		int _activeScenery = Random.Range (0, 2);
		
		if (_activeScenery == 1)
		{
			pathBMesh.SetActive (false);
			pathAMesh.SetActive (true);
		}
		else
		{
			pathBMesh.SetActive (true);
			pathAMesh.SetActive (false);
		}
	}
}
