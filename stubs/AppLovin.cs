// Stand-in for the AppLovin SDK: set-up calls and tracked events are logged.
using System.Collections.Generic;
using UnityEngine;

public static class AppLovin
{
    public static void SetSdkKey(string key)
    {
        Debug.Log("AppLovin SDK key set");
    }

    public static void InitializeSdk()
    {
        Debug.Log("AppLovin initialized");
    }

    public static void SetUnityAdListener(string gameObjectName)
    {
        Debug.Log("AppLovin listener " + gameObjectName);
    }

    /// <summary>
    /// Empty parameters log nothing here; the real SDK still tracks the event.
    /// </summary>
    public static void TrackEvent(string eventName, IDictionary<string, string> parameters)
    {
        foreach (KeyValuePair<string, string> parameter in parameters)
        {
            Debug.Log("AppLovin event " + eventName + ": " + parameter.Key + " = " + parameter.Value);
        }
    }
}
