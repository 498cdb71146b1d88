/*
 * Counts down pac dots as this object's trigger touches them and shows the remaining total in
 * yellow text. At zero it records level 1 as saved and loads the level menu.
 */
using System;
using UnityEngine;

[Serializable]
public class Countdown : MonoBehaviour
{
	public GUIText coinCounterText;

	private int coinCount;

	public Countdown()
	{
		// Starts at 59, so all 59 dots must be hit before the count reaches zero.
		coinCount = 59;
	}

	public virtual void Start()
	{
		coinCounterText.guiText.material.color = Color.yellow;
		coinCounterText.text = "Pac Dots Remaining: " + coinCount;
	}

	public virtual void Update()
	{
		// Only an exact zero saves level 1 and loads the menu.
		if (coinCount == 0)
		{
			Application.LoadLevel("levelmenu");
			PlayerPrefs.SetInt("SavedLevel1", 1);
			Debug.Log("SavedLeve1 = 1");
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
