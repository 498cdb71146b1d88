/*
 * Counts the time the attached rigidbody moves slower than minAllowedVelocity, starting six
 * seconds after play begins. A fast step resets that count until the end begins. Past
 * maxAllowedTime it shows the game-over text, plays the end sound once, and turns the camera found
 * by name toward this object, narrowing its view until the named scene loads.
 */
using UnityEngine;

public class ENDCONDITIONAREA3new : MonoBehaviour {


	public float minAllowedVelocity;

	public float maxAllowedTime;

	public AudioClip soundEnd;

	public GameObject gameOverText;

	private float currentTime;

	private float startTime; 

	private GameObject target;

	private bool gameEnded;



	void Start () {

		currentTime = 0 ;
		startTime = 0 ; 
		target = this.gameObject;
		gameEnded = false ; 
		gameOverText.guiText.enabled = false ; 

	}

	void FixedUpdate () {

		startTime += Time.deltaTime;
		if(startTime > 6){
			float instantVelocity = GetComponent<Rigidbody>().velocity.magnitude ; 
			
			if(instantVelocity < minAllowedVelocity) {
				currentTime += Time.deltaTime; 
			} else if(!gameEnded) {
				currentTime = 0 ; 
			}
		}
		if(currentTime > maxAllowedTime) {
			gameOverText.guiText.enabled = true ; 
			if(!gameEnded) GetComponent<AudioSource>().PlayOneShot(soundEnd);
			
			GameObject cameraObject = GameObject.Find("Camera");
			
			cameraObject.transform.LookAt (target.transform);
			
			// With a 0.02 s step, t is 0.01, so the view moves 1% toward 5 each step: from 60 it
			// becomes 59.45. The scene loads once the view falls below 20.
			cameraObject.camera.fieldOfView = Mathf.Lerp(cameraObject.camera.fieldOfView, 5, 0.5f * Time.deltaTime);
			
			gameEnded = true ;
			
			if(cameraObject.camera.fieldOfView < 20){
				Application.LoadLevel ("YOURARSE");
			}
		}
	}
}
