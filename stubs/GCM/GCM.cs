// Stand-in for the Unity-GCM plugin (Google Cloud Messaging push): push can't be reached here, so registration answers the token "local-gcm-token".
using System;

public static class GCM
{
    const string TOKEN = "local-gcm-token";
    static string registered_on;   // the device (data folder) registered: registration is kept on a device
    static bool delivered;
    static bool registered { get { return registered_on == UnityEngine.Application.persistentDataPath; } }
    static Action<string> on_registered;

    public static void Initialize() { StandInLog.notify("GCM", "initialize"); }

    public static bool IsRegistered() { return registered; }

    /// <summary>Registers at once; the token goes to the registered callback (now or when it is set).</summary>
    public static void Register(params string[] senderIds)
    {
        StandInLog.notify("GCM", "register senders=" + string.Join(",", senderIds ?? new string[0]) + " token=" + TOKEN);
        registered_on = UnityEngine.Application.persistentDataPath;
        delivered = false;
        deliver();
    }

    public static void SetRegisteredOnServer(bool isRegistered) { StandInLog.notify("GCM", "registered on server=" + isRegistered); }

    public static void SetRegisteredCallback(Action<string> callback)
    {
        on_registered = callback;
        deliver();
    }

    static void deliver()
    {
        if (!registered || delivered || on_registered == null) return;
        delivered = true;
        on_registered(TOKEN);
    }
}
