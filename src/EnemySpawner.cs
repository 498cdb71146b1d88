/*
 * On start, places one enemy prefab copy at each object tagged Spawn, matching its position and
 * rotation.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour {
	public GameObject enemyPrefab;
	
	public EnemySpawner () {}
	
	public void Start () {
		GameObject[] spawnPoints = GameObject.FindGameObjectsWithTag("Spawn");
		
		for( int i = 0; i < spawnPoints.Length; i++ )
			Object.Instantiate(enemyPrefab, spawnPoints[i].transform.position, spawnPoints[i].transform.rotation);
	}
	
	public void Main () {}
}
