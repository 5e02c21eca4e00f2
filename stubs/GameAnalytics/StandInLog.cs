// Stand-in support for the SDK stand-ins (analytics, ads, push, sign-in, web view): those services can't be had here, so what the game asks of them is logged and kept here.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>What the game sent to SDKs that can't exist here. Every entry is also written to the console.</summary>
public static class StandInLog
{
    /// <summary>Analytics and ad-tracker events, as "[Stat:Sdk] text".</summary>
    public static readonly List<string> events = new List<string>();
    /// <summary>Local notifications scheduled/cancelled and push registrations, as "[Notify:Sdk] text".</summary>
    public static readonly List<string> notifications = new List<string>();
    /// <summary>Sign-in, sharing and web-view requests, as "[Social:Sdk] text" / "[Web:UniWebView] url".</summary>
    public static readonly List<string> social = new List<string>();

    internal static void stat(string sdk, string text) { add(events, "[Stat:" + sdk + "] " + text); }
    internal static void notify(string sdk, string text) { add(notifications, "[Notify:" + sdk + "] " + text); }
    internal static void soc(string tag, string text) { add(social, tag + " " + text); }

    static void add(List<string> list, string line)
    {
        Console.WriteLine(line);
        lock (list) list.Add(line);
    }

    /// <summary>Runs a callback on the next frame, as a native SDK answers later, not inside the call.</summary>
    internal static void later(Action a)
    {
        if (StandInLater.instance == null)
        {
            var go = new GameObject("StandInSDKs");
            go.hideFlags = HideFlags.HideInHierarchy;
            UnityEngine.Object.DontDestroyOnLoad(go);
            StandInLater.instance = go.AddComponent<StandInLater>();
        }
        StandInLater.queue.Add(a);
    }

    /// <summary>Renders a table of parameters as "k=v, k=v".</summary>
    internal static string str(System.Collections.IDictionary d)
    {
        if (d == null) return "";
        var parts = new List<string>();
        foreach (System.Collections.DictionaryEntry e in d) parts.Add(e.Key + "=" + e.Value);
        return string.Join(", ", parts);
    }
}

internal class StandInLater : MonoBehaviour
{
    internal static StandInLater instance;
    internal static readonly List<Action> queue = new List<Action>();

    void Update()
    {
        var now = queue.ToArray();
        queue.Clear();
        foreach (var a in now)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
