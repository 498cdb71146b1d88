/*
 * Starts with 40 dots remaining and shows the count in yellow text. Each PacDot-tagged object this
 * trigger touches is removed and lowers the count, and level3Collider is switched on once none
 * remain.
 */
using System;
using UnityEngine;

[Serializable]
public class pacdotsarea3 : MonoBehaviour
{
    public GameObject level3Collider;
    public GUIText coinCounterText;
    private int coinCount;

    public pacdotsarea3()
    {
        coinCount = 40;
    }

    public virtual void Start()
    {
        coinCounterText.guiText.material.color = Color.yellow;
        coinCounterText.text = "Pac Dots Remaining: " + coinCount;
    }

    public virtual void Update()
    {
        // This check runs every frame, so the collider is activated on the first frame after the
        // count reaches 0.
        if (coinCount == 0)
            level3Collider.active = true;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PacDot")
        {
            Debug.Log("HitCoin");
            // Destroying the dot keeps it from being counted again when it is touched in a later
            // frame.
            Destroy(other.gameObject);
            coinCount--;
            coinCounterText.text = "Pac Dots Remaining: " + coinCount;
        }
    }

    public virtual void Main()
    {
    }
}
