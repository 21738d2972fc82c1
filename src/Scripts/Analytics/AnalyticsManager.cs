/*
 * Sends each event to Unity Analytics as a custom event named by its category, with the action
 * under the "action" key. When SetDebugging has switched debugging on, the event is also logged
 * first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public static class AnalyticsManager
{
    private static bool _debugging;

    public static void SetDebugging(bool debugging)
    {
        _debugging = debugging;
    }

    public static void SendEventToAnalytics(String category, String action)
    {
        if (_debugging)
        {
            Debug.Log(String.Format("Analytics: {0} - {1}", category, action));
        }
        Analytics.CustomEvent(category, new Dictionary<string, object> { { "action", action } });
    }
}
