/*
 * Sends each leaderboard entry's saved PlayerPrefs score to its board through Unity's Social API,
 * and opens the platform's leaderboard view.
 */
using UnityEngine;

/// <summary>
/// Leaderboards: each entry's saved score goes to its board.
/// </summary>
public class AllInOne : MonoBehaviour
{
    public static AllInOne Instance;
    public LeaderboardEntry[] leaderboards =
    {
        new LeaderboardEntry { leaderboardID = GPGSIds.leaderboard_best_users, keyPrefs = "Score" },
        new LeaderboardEntry { leaderboardID = GPGSIds.leaderboard_killer_mode, keyPrefs = "Scorekill" }
    };

    void Awake()
    {
        Instance = this;
    }

    public void submitScore()
    {
        for (int i = 0; i < leaderboards.Length; i++)
        {
            // Copied into a local so each callback logs its own entry; capturing i would give
            // every late callback the loop's final index, past the array's end.
            LeaderboardEntry entry = leaderboards[i];
            Social.ReportScore(PlayerPrefs.GetInt(entry.keyPrefs), entry.leaderboardID, (bool success) =>
            {
                Debug.Log("Score " + entry.keyPrefs + " reported: " + success);
            });
        }
    }

    public void _OnShowLB()
    {
        Social.ShowLeaderboardUI();
    }
}
