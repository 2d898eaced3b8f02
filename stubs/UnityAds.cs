// Stand-in for Unity Ads (UnityEngine.Advertisements), not the SDK: the rewarded video is ready once
// initialized with an id, and Show prints it and answers Finished, as a player who watches to the end.
// A test may set the next result to Skipped or Failed.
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
        static string gameId;

        /// <summary>The result of the next video shown; set back to Finished once used.</summary>
        public static ShowResult NextResult = ShowResult.Finished;

        public static bool isShowing { get; private set; }

        public static void Initialize(string gameId, bool testMode) { Advertisement.gameId = gameId; }

        public static bool IsReady(string placementId) { return !string.IsNullOrEmpty(gameId); }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = NextResult;
            NextResult = ShowResult.Finished;
            isShowing = true;
            Console.WriteLine("ad: rewarded video shown, " + result);
            isShowing = false;
            showOptions.resultCallback?.Invoke(result);
        }

        internal static void Reset()
        {
            gameId = null;
            NextResult = ShowResult.Finished;
        }
    }
}
