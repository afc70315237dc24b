/*
 * Reports achievements and leaderboard scores through UnityEngine.Social from one lazily created
 * instance. Each report goes through SignedIn, which runs it at once for an authenticated user.
 * Otherwise SignedIn authenticates first and runs the report only on success.
 */
using System;
using UnityEngine;

namespace MM {
    /// <summary>
    /// Google Play games: achievements and the high-score leaderboard, over UnityEngine.Social. The
    /// player is signed in on the first report.
    /// </summary>
    public class GooglePlayHandler {
        private static GooglePlayHandler instance;

        public const string LeaderboardID = "HighScore";

        public static GooglePlayHandler Instance {
            get {
                if (instance == null) {
                    instance = new GooglePlayHandler();
                }
                return instance;
            }
        }

        public void AchievementUpdate(string achievementID) {
            // Progress 100.0 marks the achievement fully complete; the result callback ignores the
            // outcome.
            SignedIn(delegate { Social.ReportProgress(achievementID, 100.0, delegate (bool success) { }); });
        }

        public void LeaderboardUpdate(int score) {
            SignedIn(delegate { Social.ReportScore(score, LeaderboardID, delegate (bool success) { }); });
        }

        private void SignedIn(Action report) {
            if (Social.localUser.authenticated) {
                report();
            } else {
                // When authentication fails the report is dropped, and the next report tries to
                // sign in again.
                Social.localUser.Authenticate(delegate (bool success) {
                    if (success) {
                        report();
                    }
                });
            }
        }
    }
}
