using Firebase.Analytics;

/// <summary>
/// Analytics events of the player's choices and purchases.
/// </summary>
public class FirebaseAnalyticController : Singleton<FirebaseAnalyticController>
{
    public void UserPlayGameMode(string mode)
    {
        FirebaseAnalytics.LogEvent("user_play_game_mode", "mode", mode);
    }

    public void UserPurchase(string item)
    {
        FirebaseAnalytics.LogEvent("user_purchase", "item", item);
    }
}
