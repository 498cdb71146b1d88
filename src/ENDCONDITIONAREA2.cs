/*
 * Ends the level once the attached rigidbody stays slower than minAllowedVelocity for more than
 * maxAllowedTime seconds, counted only after the first six seconds. When that happens it shows the
 * game-over text and plays the end sound once. It then turns the camera toward this object and
 * zooms in until the named scene loads.
 */
using UnityEngine;

public class ENDCONDITIONAREA2 : MonoBehaviour {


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
				// Once the end has begun, speeding up no longer resets the count, so the zoom runs
				// to the end.
				currentTime = 0 ; 
			}
		}
		if(currentTime > maxAllowedTime) {
			gameOverText.guiText.enabled = true ; 
			if(!gameEnded) GetComponent<AudioSource>().PlayOneShot(soundEnd);

			GameObject cameraObject = GameObject.Find("Camera");

			cameraObject.transform.LookAt (target.transform);

			cameraObject.camera.fieldOfView = Mathf.Lerp(cameraObject.camera.fieldOfView, 5, 0.5f * Time.deltaTime);

			gameEnded = true ;

			if(cameraObject.camera.fieldOfView < 20){
				Application.LoadLevel ("getout");
			}
		}
	}
}
