// Stand-in for the Firebase Analytics SDK: each event is logged.
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        /// <summary>
        /// Only logged here; Firebase itself records the event for upload.
        /// </summary>
        public static void LogEvent(string name, string parameterName, long parameterValue)
        {
            Debug.Log("Firebase event " + name + ": " + parameterName + " = " + parameterValue);
        }

        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            Debug.Log("Firebase event " + name + ": " + parameterName + " = " + parameterValue);
        }
    }
}
