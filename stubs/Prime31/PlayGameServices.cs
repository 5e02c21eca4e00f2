// Stand-in for the Prime31 Play Game Services plugin (PlayGameServices, GPGManager): Google Play can't be reached here, so the player counts as signed in on this machine.
using System;

public class GPGPlayerInfo
{
    public string playerId;
}

public static class GPGManager
{
    public static event Action<string> authenticationSucceededEvent;
    public static event Action<string> authenticationFailedEvent;

    internal static void succeeded(string id) { if (authenticationSucceededEvent != null) authenticationSucceededEvent(id); }
}

public static class PlayGameServices
{
    static bool signed_in;

    static string local_id { get { return "local-" + Environment.UserName; } }

    /// <summary>Signs the local player in; authenticationSucceededEvent fires on the next frame with the player id.</summary>
    public static void authenticate()
    {
        StandInLog.soc("[Social:PlayGameServices]", "authenticate as " + local_id);
        signed_in = true;
        StandInLog.later(() => GPGManager.succeeded(local_id));
    }

    public static void signOut()
    {
        StandInLog.soc("[Social:PlayGameServices]", "sign out");
        signed_in = false;
    }

    public static bool isSignedIn() { return signed_in; }

    public static GPGPlayerInfo getLocalPlayerInfo() { return new GPGPlayerInfo { playerId = signed_in ? local_id : null }; }

    public static void showAchievements() { StandInLog.soc("[Social:PlayGameServices]", "show achievements"); }

    public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
    {
        StandInLog.soc("[Social:PlayGameServices]", "unlock achievement " + achievementId);
    }
}
