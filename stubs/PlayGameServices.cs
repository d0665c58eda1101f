// Stand-in for the Prime31 Play Games plug-in and the publisher's GSConfig helper (a sign-in
// service, not rebuilt), called by Menu and LevelComplete. Signing in signs in a local player and
// raises GPGManager's success event; leaderboards keep the best score per board; showing a board
// only writes to the log.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public static class PlayGameServices
    {
        static bool signedIn;
        static readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static bool isSignedIn() { return signedIn; }

        public static void authenticate()
        {
            signedIn = true;
            Debug.Log("PlayGameServices: signed in");
            if (GPGManager.authenticationSucceededEvent != null) GPGManager.authenticationSucceededEvent("local player");
        }

        public static void signOut()
        {
            signedIn = false;
            Debug.Log("PlayGameServices: signed out");
        }

        public static void submitScore(string leaderboardId, long score, string tag)
        {
            if (!best.ContainsKey(leaderboardId) || best[leaderboardId] < score) best[leaderboardId] = score;
        }

        /// <summary>The best score kept for a board, as the service would show it.</summary>
        public static long bestScore(string leaderboardId) { return best.TryGetValue(leaderboardId, out long s) ? s : 0; }

        public static void showLeaderboard(string leaderboardId) { Debug.Log("PlayGameServices: leaderboard " + leaderboardId + " shown"); }

        public static void showAchievements() { Debug.Log("PlayGameServices: achievements shown"); }

        internal static void Reset() { signedIn = false; best.Clear(); }
    }

    public static class GPGManager
    {
        public static Action<string> authenticationSucceededEvent;
        public static Action<string> authenticationFailedEvent;
    }
}

public static class GSConfig
{
    public static string LeaderBoardID = "leaderboard";

    public static void ShowLeaderBoard() { Prime31.PlayGameServices.showLeaderboard(LeaderBoardID); }

    public static void ShowAchievements() { Prime31.PlayGameServices.showAchievements(); }

    public static void CheckAchievments() { Debug.Log("GSConfig: achievements checked"); }
}
