using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;

/// <summary>
/// String constants for leaderboard IDs, referenced by name wherever a leaderboard is reported or
/// shown.
/// </summary>
public static class GPGSIds
{  
 
    public const string leaderboard_killer_mode = "YOUR_LEADERBOARD_ID_KILLER_MODE";
    public const string leaderboard_best_users = "YOUR_LEADERBOARD_ID_BEST_USERS";
}
