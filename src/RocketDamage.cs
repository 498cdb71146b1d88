/*
 * Reacts to trigger hits on a rocket: a player hit broadcasts damage to the object found by name
 * at start and spawns an explosion, a ground hit spawns dirt, and both destroy the rocket.
 */
using UnityEngine;

public class RocketDamage : MonoBehaviour {
	public GameObject explosionPrefab;
	public GameObject dirtPrefab;
	public int playerDamage;
	public GameObject objWithPlayerHealth;
	
	public RocketDamage () {
		playerDamage = 10;
	}
	
	public void Start () {
		objWithPlayerHealth = GameObject.Find("FordFalcon");
	}
	
	public void OnTriggerEnter ( Collider other ) {
		// A hit on any other tag leaves the rocket untouched.
		if( other.gameObject.tag == "Player" ) {
			objWithPlayerHealth.BroadcastMessage("ApplyDamagePlayer", (float)playerDamage);
			Object.Instantiate(explosionPrefab, this.transform.position, this.transform.rotation);
			Object.Destroy(this.gameObject);
		}
		else if( other.gameObject.tag == "Ground" ) {
			Object.Instantiate(dirtPrefab, this.transform.position, this.transform.rotation);
			Object.Destroy(this.gameObject);
		}
	}
	
	public void Main () {}
}
