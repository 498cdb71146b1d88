/*
 * On start, resets the elapsed time to zero, records its own game object as target, clears the
 * game-ended flag and hides the game-over text.
 */
using System;
using UnityEngine;

[Serializable]
public class endscriptORIG : MonoBehaviour
{
    public float minAllowedVelocity;
    public float maxAllowedTime;
    public AudioClip soundEnd;
    public GameObject gameOverText;
    private float currentTime;
    private GameObject target;
    private bool gameEnded;

    public endscriptORIG() {}

    public virtual void Start()
    {
        currentTime = 0;
        target = gameObject;
        gameEnded = false;
        gameOverText.guiText.enabled = false;
    }

    public virtual void Main()
    {
    }
}
