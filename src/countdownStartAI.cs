/*
 * Disables the AICar_Script on every object tagged AI while an on-screen label counts down from
 * countMax, then hides the label and enables the scripts again. After that, the same count runs a
 * second time before the label is hidden again.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class countdownStartAI : MonoBehaviour
{
    public GUIText guiCountDown;
    public int countMax;
    private int countDown;

    public countdownStartAI() {}

    public virtual void Start()
    {
        guiCountDown.enabled = true;
        StartCoroutine(GameStart());
    }

    public virtual IEnumerator GameStart()
    {
        // Only objects carrying the AI tag at this moment are collected. The same array is reused
        // for enabling, so only these cars are affected.
        GameObject[] cars = GameObject.FindGameObjectsWithTag("AI");
        for (var i = 0; i < cars.Length; i++)
        {
            ((Behaviour) cars[i].GetComponent("AICar_Script")).enabled = false;
        }
        countDown = countMax;
        // Each pass shows the current number and waits one second, so countMax 3 gives 3, 2 and 1
        // over about three seconds.
        while (countDown > 0)
        {
            guiCountDown.text = countDown.ToString();
            yield return new WaitForSeconds(1f);
            countDown--;
        }
        guiCountDown.enabled = false;
        for (var i = 0; i < cars.Length; i++)
        {
            ((Behaviour) cars[i].GetComponent("AICar_Script")).enabled = true;
        }
        countDown = countMax;
        while (countDown > 0)
        {
            guiCountDown.text = countDown.ToString();
            yield return new WaitForSeconds(1f);
            countDown--;
        }
        guiCountDown.enabled = false;
    }

    public virtual void Main()
    {
    }
}
