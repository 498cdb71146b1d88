/*
 * Counts pac dots touched by this object's trigger, destroying each one and updating the yellow
 * remaining-count text. At zero it activates the level 2 exit collider object.
 */
using System;
using UnityEngine;

[Serializable]
public class PacdotsArea2 : MonoBehaviour
{
	public GameObject level2Collider;

	public GUIText coinCounterText;

	private int coinCount;

	public PacdotsArea2()
	{
		// Starts at 22, so 22 dots must be hit before the count reaches zero.
		coinCount = 22;
	}

	public virtual void Start()
	{
		coinCounterText.guiText.material.color = Color.yellow;
		coinCounterText.text = "Pac Dots Remaining: " + coinCount;
	}

	public virtual void Update()
	{
		if (coinCount == 0)
		{
			level2Collider.active = true;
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
