// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): videos are logged and always watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show()
        {
            Debug.Log("Unity Ads video shown");
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Unity Ads video shown " + placementId);
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
