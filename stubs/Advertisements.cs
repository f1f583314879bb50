/*
 * Stand-in for Unity's ads service (UnityEngine.Advertisements): no ad is ever ready here, so
 * the game goes straight on. Only a test's own call to ReadyForTest makes one ad ready, and Show
 * then calls back with the given result.
 */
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
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static ShowResult? ready;

        /** Nothing to set up: there is no ads service here. */
        public static void Initialize(string gameId)
        {
        }

        public static bool IsReady(string placementId)
        {
            return ready != null;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = ready ?? ShowResult.Failed;
            ready = null;
            options.resultCallback(result);
        }

        /** For tests only: the next ad is ready and ends with the given result. */
        public static void ReadyForTest(ShowResult result)
        {
            ready = result;
        }
    }
}
