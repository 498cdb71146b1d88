/*
 * Start zeroes both timers and the end flag, stores this object as the target, and hides the
 * game-over text's GUIText component.
 */
using UnityEngine;

public class EndingCondition : MonoBehaviour {


	public float minAllowedVelocity;

	public float maxAllowedTime;

	public AudioClip soundEnd;

	public GameObject gameOverText;

	private float currentTime;

	private float startTime;

	private GameObject target;

	private bool gameEnded;



	void Start () {

		startTime = 0 ; 
		currentTime = 0 ;

		target = this.gameObject;
		gameEnded = false ; 
		gameOverText.guiText.enabled = false ; 

}
}
