/*
 * Start clears the timer and end flag, keeps this object as the target, and hides the game-over
 * text's GUIText.
 */
using UnityEngine;

public class ENDCONDITIONAREA3new22nd : MonoBehaviour {


	public float minAllowedVelocity;

	public float maxAllowedTime;

	public AudioClip soundEnd;

	public GameObject gameOverText;

	private float currentTime;

	private GameObject target;

	private bool gameEnded;



	void Start () {

		currentTime = 0 ;

		target = this.gameObject;
		gameEnded = false ; 
		gameOverText.guiText.enabled = false ; 

}
}
