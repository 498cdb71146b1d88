/*
 * Stops the player car from driving while an on-screen label counts down from countMax, then hides
 * the label and turns driving back on.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class countdownStart : MonoBehaviour
{
    public GUIText guiCountDown;
    public int countMax;
    private int countDown;

    public countdownStart() {}

    public virtual void Start()
    {
        guiCountDown.enabled = true;
        StartCoroutine(GameStart());
    }

    public virtual void Update()
    {
    }

    public virtual IEnumerator GameStart()
    {
        // If no object has this name, or it lacks the component, the enabled assignment below
        // throws.
        var car = GameObject.Find("Playercar Area 3");
        var drivingScript = (Behaviour) car.GetComponent("PlayerCar_Script");
        drivingScript.enabled = false;
        countDown = countMax;
        // With countMax 3, the label shows 3, 2 and 1 one second apart, and driving resumes after
        // about three seconds. With 0 or less, the loop is skipped and driving resumes at once.
        while (countDown > 0)
        {
            guiCountDown.text = countDown.ToString();
            yield return new WaitForSeconds(1f);
            countDown--;
        }
        guiCountDown.enabled = false;
        drivingScript.enabled = true;
    }

    public virtual void Main()
    {
    }
}
