// Stand-in for Unity Ads, an ad service that is not rebuilt: an ad is always ready, showing one only
// logs a line, and it ends as result says (Finished unless the host or a test sets another).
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
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions options = null)
        {
            Debug.Log($"ad {placementId}: {result}");
            options?.resultCallback?.Invoke(result);
        }
    }
}
