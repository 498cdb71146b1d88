/*
 * Destroys each PacDot-tagged object this trigger touches and lowers the yellow remaining count.
 * At zero it activates the exit collider object.
 */
using System;
using UnityEngine;

[Serializable]
public class CountdownmakeExitAppear : MonoBehaviour
{
	public GameObject level1Collider;

	public GUIText coinCounterText;

	private int coinCount;

	public CountdownmakeExitAppear()
	{
		coinCount = 59;
	}

	public virtual void Start()
	{
		// Turns off the EndingCondition component on this object, and nothing in this class turns
		// it back on.
		GetComponent<EndingCondition>().enabled = false;
		coinCounterText.guiText.material.color = Color.yellow;
		coinCounterText.text = "Pac Dots Remaining: " + coinCount;
	}

	public virtual void Update()
	{
		if (coinCount == 0)
		{
			level1Collider.active = true;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "PacDot")
		{
			Debug.Log("HitCoin");
			Destroy(other.gameObject);
			coinCount--;
			coinCounterText.text = "Pac Dots Remaining: " + coinCount;
		}
	}
}
