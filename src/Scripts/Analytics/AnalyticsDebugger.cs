/*
 * On Awake, this switches AnalyticsManager into debugging mode.
 */
using UnityEngine;

public class AnalyticsDebugger : MonoBehaviour {

    void Awake()
    {
        AnalyticsManager.SetDebugging(true);
    }
}
