// Stand-in for the UniWebView plugin: no web view can be shown here, so the URL asked for is logged and kept in StandInLog.social, and the load reports failure.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
    public delegate bool WebViewShouldCloseDelegate(UniWebView webView);

    public event LoadCompleteDelegate OnLoadComplete;
    public event WebViewShouldCloseDelegate OnWebViewShouldClose;

    public bool autoShowWhenLoadComplete;
    string url;
    bool load_pending;

    public string currentUrl { get { return url; } }

    /// <summary>Records the URL; on the next frame OnLoadComplete reports that no page could be loaded.</summary>
    public void Load(string url)
    {
        this.url = url;
        StandInLog.soc("[Web:UniWebView]", url);
        load_pending = true;
    }

    void Update()
    {
        if (!load_pending) return;
        load_pending = false;
        if (OnLoadComplete != null) OnLoadComplete(this, false, "No web view on this machine");
    }

    public void Stop() { load_pending = false; }
    public void Show() { StandInLog.soc("[Web:UniWebView]", "show"); }
    public void Hide() { }
    public void CleanCookie() { }
    public void CleanCache() { }
}
