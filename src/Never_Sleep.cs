using UnityEngine;

/// <summary>
/// Keeps the device screen from dimming or sleeping while this object's scene is running.
/// </summary>
public class Never_Sleep : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
