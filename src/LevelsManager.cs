/*
 * Spawns the current level's prefab as a child; level numbers start at 1, so level 1 uses index 0.
 */
using UnityEngine;

public class LevelsManager : MonoBehaviour {

	public GameObject[] levelPrefabs;

	void Start () {
		Instantiate (levelPrefabs [GameStats.currentLevel-1], transform.position, transform.rotation, transform);
	}
		
}
