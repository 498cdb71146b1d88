/*
 * When an object tagged Player enters the trigger, stores 4 under SavedLevel4 in PlayerPrefs,
 * waits a tenth of a second and then loads the welldone scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class exitlevel4 : MonoBehaviour
{
    public exitlevel4() {}

    /// <summary>
    /// Unity runs this IEnumerator handler as a coroutine, which lets the wait finish before the
    /// scene loads.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            PlayerPrefs.SetInt("SavedLevel4", 4);
            Debug.Log("SavedLeve4 = 4");
            yield return new WaitForSeconds(0.1f);
            Application.LoadLevel("welldone");
        }
    }

    public virtual void Main()
    {
    }
}
