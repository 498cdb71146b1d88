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
        // Only cam1 starts on; the key checks below expect exactly one camera to be enabled.
        cam1.enabled = true;
        cam2.enabled = false;
        cam3.enabled = false;
    }

    public virtual void Update()
    {
        bool active;
        active = true;
        // V switches to cam2, but only from cam1 or cam3.
        if (Input.GetKeyDown(KeyCode.V)) if (cam1.enabled == active || cam3.enabled == active)
        {
            cam1.enabled = !active;
            cam2.enabled = active;
            cam3.enabled = !active;
            // Returning stops other keys pressed in the same frame from switching again; V takes
            // priority over B and C.
            return;
        }
        // B switches to cam3 from cam1 or cam2.
        if (Input.GetKeyDown(KeyCode.B)) if (cam2.enabled == active || cam1.enabled == active)
        {
            cam1.enabled = !active;
            cam2.enabled = !active;
            cam3.enabled = active;
            return;
        }
        // C returns to cam1 from cam2 or cam3.
        if (Input.GetKeyDown(KeyCode.C)) if (cam2.enabled == active || cam3.enabled == active)
        {
            cam1.enabled = active;
            cam2.enabled = !active;
            cam3.enabled = !active;
        }
    }

    public virtual void Main()
    {
    }
}
