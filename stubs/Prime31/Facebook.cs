// Stand-in for the Prime31 Facebook plugin (Facebook, FacebookCombo, FacebookManager): Facebook can't be reached here, so the player counts as signed in on this machine.
using System;

namespace Prime31
{
    public class P31Error
    {
        public string message;
    }

    public class FacebookMeResult
    {
        public string id;
        public string email;
    }

    /// <summary>The player signed in on this machine: id "local-&lt;user name&gt;".</summary>
    internal static class LocalPlayer
    {
        public static string id { get { return "local-" + Environment.UserName; } }
        public static string email { get { return Environment.UserName + "@localhost"; } }
    }

    public class Facebook
    {
        public static readonly Facebook instance = new Facebook();

        public string accessToken;

        /// <summary>Answers on the next frame with the local player's profile (no error).</summary>
        public void getMe(Action<string, FacebookMeResult> completionHandler)
        {
            StandInLog.soc("[Social:Facebook]", "getMe");
            StandInLog.later(() => completionHandler(null, new FacebookMeResult { id = LocalPlayer.id, email = LocalPlayer.email }));
        }
    }

    public static class FacebookManager
    {
        public static event Action sessionOpenedEvent;
        public static event Action<P31Error> loginFailedEvent;
        public static event Action reauthorizationSucceededEvent;
        public static event Action<P31Error> reauthorizationFailedEvent;

        internal static void session_opened() { if (sessionOpenedEvent != null) sessionOpenedEvent(); }
        internal static void reauthorized() { if (reauthorizationSucceededEvent != null) reauthorizationSucceededEvent(); }
    }

    public static class FacebookCombo
    {
        // The SDK keeps its session on the device across restarts: a file in the app's data folder.
        static string SessionFile { get { return System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "facebook-session"); } }
        static bool session
        {
            get { return System.IO.File.Exists(SessionFile); }
            set { if (value) System.IO.File.WriteAllText(SessionFile, LocalPlayer.id); else System.IO.File.Delete(SessionFile); }
        }

        public static void init() { StandInLog.soc("[Social:Facebook]", "init"); }

        public static bool isSessionValid() { return session; }

        public static string getAccessToken() { return session ? "local-facebook-token" : null; }

        /// <summary>Opens a session for the local player; sessionOpenedEvent fires on the next frame.</summary>
        public static void loginWithReadPermissions(string[] permissions)
        {
            StandInLog.soc("[Social:Facebook]", "login " + string.Join(",", permissions) + " as " + LocalPlayer.id);
            session = true;
            StandInLog.later(FacebookManager.session_opened);
        }

        public static void reauthorizeWithReadPermissions(string[] permissions)
        {
            StandInLog.soc("[Social:Facebook]", "reauthorize " + string.Join(",", permissions));
            session = true;
            StandInLog.later(FacebookManager.reauthorized);
        }

        public static void logout()
        {
            StandInLog.soc("[Social:Facebook]", "logout");
            session = false;
        }
    }
}

namespace P31
{
    internal static class P31Namespace { }
}
