/*
 * Each left mouse click starts its own shot coroutine. It spawns smoke, shows the muzzle flash and
 * light for muzzleFlashLength seconds, plays the shot sound, then casts a ray up to 800 units
 * along this object's forward axis. An Enemy-tagged hit gets an ApplyDamage message with
 * damageAmount, plus sparks. A Ground-tagged hit gets dirt and a decal.
 */
using UnityEngine;
using System.Collections;

public class FireWeapon : MonoBehaviour {

public GameObject hitDecal; 
private GameObject decalClone; 
public GameObject GunSmoke; 
public AudioClip shotSound ;
public Light firingLight ; 
public GameObject sparksPrefab; 
public GameObject dirtPrefab; 
public GameObject muzzleFlash; 
public float muzzleFlashLength = 0.1f ; 
public float maxScale = 0.25f; 

public float damageAmount = 10 ; 

void Start () {

	muzzleFlash.renderer.enabled = false; 
	firingLight.enabled = false ; 

}

void Update () {
	if(Input.GetMouseButtonDown(0)){
		StartCoroutine (Shoot()); //if clicked
	}
}

IEnumerator Shoot(){

		if(GunSmoke)
			Instantiate(GunSmoke, transform.position, transform.rotation); 

		muzzleFlash.renderer.enabled = true ; 
		firingLight.enabled = true ; 

		// The sound and the ray both come after this wait, so a hit lands muzzleFlashLength
		// seconds after the click.
		yield return new WaitForSeconds(muzzleFlashLength); 

		muzzleFlash.renderer.enabled = false ; 
		firingLight.enabled = false ; 


		if(shotSound)
			GetComponent<AudioSource>().PlayOneShot(shotSound);


		RaycastHit hit ; 

		if(Physics.Raycast(transform.position, transform.forward, out hit, 800)){
		
			Debug.DrawLine(transform.position, hit.point);

			// Turns the spawned effects so their up axis lies along the surface normal at the hit
			// point.
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, hit.normal);

			if(hit.transform.tag == "Enemy"){
				// DontRequireReceiver means an Enemy-tagged object with no ApplyDamage handler
				// raises no error.
				hit.transform.SendMessage("ApplyDamage", damageAmount, SendMessageOptions.DontRequireReceiver); 

				if(sparksPrefab) 
					Instantiate(sparksPrefab, hit.point, rot);
			} else if (hit.transform.tag == "Ground"){

				Instantiate (dirtPrefab, hit.point, rot); 
				decalClone = (GameObject)Instantiate(hitDecal, hit.point, rot ); 
			}


		}
				
}
}
