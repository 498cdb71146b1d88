using System;
using UnityEngine;

[Serializable]
public class Levelobjective : MonoBehaviour
{
	public virtual void Update()
	{
		// Null once no active PacDot remains; then build index 0 loads.
		GameObject gameObject = GameObject.FindWithTag("PacDot");
		if (gameObject == null)
		{
			Application.LoadLevel(0);
		}
	}
}
