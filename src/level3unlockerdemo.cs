/*
 * When an object tagged Player enters the trigger, saves 3 under SavedLevel3 in PlayerPrefs, waits
 * a tenth of a second and loads the fullgameadvert scene. Other objects are ignored.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class level3unlockerdemo : MonoBehaviour
{
    public level3unlockerdemo() {}

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            PlayerPrefs.SetInt("SavedLevel3", 3);
            Debug.Log("SavedLevel = 3");
            yield return new WaitForSeconds(0.1f);
            Application.LoadLevel("fullgameadvert");
        }
    }

    public virtual void Main()
    {
    }
}
