// Stand-in for the video-ad service (UnityEngine.Advertisements). The rewarded video unlocks
// characters and levels and pays for revives, so it is held like a purchase: no video is ever ready
// unless a test's own call to Prepare makes one ready with the result that Show hands on.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static ShowResult? video;

        public static bool isSupported { get { return true; } }

        public static void Initialize(string gameId)
        {
            Console.WriteLine("video ads initialised for " + gameId);
        }

        public static bool IsReady(string placementId)
        {
            return video != null;
        }

        /// <summary>
        /// Plays the one ready video, if any, and hands its result to the callback.
        /// </summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = video ?? ShowResult.Failed;
            video = null;
            Console.WriteLine("video " + placementId + ": " + result);
            showOptions.resultCallback(result);
        }

        /// <summary>
        /// For tests only: makes one video ready that ends with this result.
        /// </summary>
        public static void Prepare(ShowResult result)
        {
            video = result;
        }
    }
}
