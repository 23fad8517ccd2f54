using UnityEngine;

/// <summary>
/// Serializable so entries can be listed and filled in from the inspector.
/// </summary>
[System.Serializable]
public class LeaderboardEntry
{
    public string leaderboardID;
    public string keyPrefs;
}
