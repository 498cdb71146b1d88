/*
 * Start zeroes both timers and the end flag, stores this object as the target, and disables the
 * game-over text's GUIText component.
 */
using UnityEngine;

public class EndingConditionJOHNS22nd : MonoBehaviour {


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
}
