/*
 * Every frame, loads the first scene in the build once no PacDot-tagged object is left.
 */
using System;
using UnityEngine;

[Serializable]
public class Levelobjective : MonoBehaviour
{
	public virtual void Update()
	{
		GameObject pacDot = GameObject.FindWithTag("PacDot");
		if (pacDot == null)
		{
			Application.LoadLevel(0);
		}
	}
}
