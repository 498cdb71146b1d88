/*
 * Defines a sentry gun component whose lifecycle methods all have empty bodies.
 */
using UnityEngine;

public class SentryGun : MonoBehaviour {
	public SentryGun () {}
	
	public void Start () {}
	
	public void Update () {}
	public void Main () {}
}
