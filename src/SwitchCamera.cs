/*
 * Keeps one of three cameras enabled, starting with cam1. Key presses swap between them: V selects
 * cam2, B selects cam3 and C selects cam1.
 */
using System;
using UnityEngine;

[Serializable]
public class SwitchCamera : MonoBehaviour
{
    public Camera cam1;
    public Camera cam2;
    public Camera cam3;

    public SwitchCamera() {}

    public virtual void Start()
    {
        cam1.enabled = true;
        cam2.enabled = false;
        cam3.enabled = false;
    }

    public virtual void Update()
    {
        // Each check needs one of the other two cameras to be active, so pressing the key for the
        // camera already in use does nothing. The return stops a later check in the same frame
        // from switching a second time.
        if (Input.GetKeyDown(KeyCode.V) && (cam1.enabled || cam3.enabled))
        {
            cam1.enabled = false;
            cam2.enabled = true;
            cam3.enabled = false;
            return;
        }
        if (Input.GetKeyDown(KeyCode.B) && (cam2.enabled || cam1.enabled))
        {
            cam1.enabled = false;
            cam2.enabled = false;
            cam3.enabled = true;
            return;
        }
        if (Input.GetKeyDown(KeyCode.C) && (cam2.enabled || cam3.enabled))
        {
            cam1.enabled = true;
            cam2.enabled = false;
            cam3.enabled = false;
        }
    }

    public virtual void Main()
    {
    }
}
