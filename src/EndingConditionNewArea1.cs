/*
 * Ends the level when the attached rigidbody stays slower than minAllowedVelocity for longer than
 * maxAllowedTime. FixedUpdate adds up the slow time once the first six seconds have passed. Past
 * the limit it shows the game-over text, plays the end sound once, aims the camera found by name
 * at this object, and eases its field of view toward 5 until the named scene loads.
 */
using UnityEngine;

public class EndingConditionNewArea1 : MonoBehaviour {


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
		// During the first six seconds currentTime is never touched, so starting at rest cannot
		// end the level.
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
			// gameEnded is set just below, so the sound plays only on the first step past the
			// limit.
			if(!gameEnded) GetComponent<AudioSource>().PlayOneShot(soundEnd);
			
			GameObject cameraObject = GameObject.Find("Camera");
			
			cameraObject.transform.LookAt (target.transform);
			
			cameraObject.camera.fieldOfView = Mathf.Lerp(cameraObject.camera.fieldOfView, 5, 0.5f * Time.deltaTime);
			
			gameEnded = true ;
			
			if(cameraObject.camera.fieldOfView < 20){
				Application.LoadLevel ("BUSTED");
			}
		}
	}
}
