// Stand-in for the Unity Ads service (UnityEngine.Advertisements). No ad network is reached: after
// Initialize an ad is ready; Show counts the show and answers, on the next frame, with the result the host last chose
// (Finished unless told Skipped or Failed); the host can also make no ad ready.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;

        /// <summary>What the host tells the service to answer; kept across a relaunch.</summary>
        [KeptOnRelaunch]
        public static class Host
        {
            public static ShowResult Result = ShowResult.Finished;
            public static bool NoAds;
        }

        public static int ShowCount { get; private set; }

        public static void Initialize(string gameId, bool testMode) => initialized = true;
        public static bool IsReady() => IsReady(null);
        public static bool IsReady(string placementId) => initialized && !Host.NoAds;
        public static void Show() => Show(null, null);
        public static void Show(string placementId, ShowOptions options)
        {
            ShowCount++;
            ShowResult result = IsReady(placementId) ? Host.Result : ShowResult.Failed;
            if (options?.resultCallback != null) PlayerLoop.Later(() => options.resultCallback(result));
        }
    }
}
