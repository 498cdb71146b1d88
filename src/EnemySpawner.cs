using UnityEngine;

public class EnemySpawner : MonoBehaviour {
	public GameObject enemyPrefab;
	
	public EnemySpawner () {}
	
	public void Start () {
		// One enemy per Spawn-tagged object at its pose; nothing if none exist.
		GameObject[] array = GameObject.FindGameObjectsWithTag("Spawn");
		
		for( int i = 0, len = array.Length; i < len; i++ )
			Object.Instantiate(enemyPrefab, array[i].transform.position, array[i].transform.rotation);
	}
	
	public void Main () {}
}
