/*
 * Wraps a UniWebView in a prefab-based dialog and passes its load results to an optional callback.
 * show_dialog instantiates the prefab, and Start hooks the view's events. When the view asks to
 * close, the callback receives a failed load with the text Dialog closed, and then the dialog
 * destroys itself.
 */
using UnityEngine;

public class WebViewDialog : MonoBehaviour
{
	private const string PREFAB_PATH = "Dialogs/WebViewDialog";
	
	public UniWebView web_view;
	
	private OnLoadCompleted on_load_completed = null;
	private	OnTokenAndSecretReceived on_token_secret_received = null;
	
	public static WebViewDialog show_dialog()
	{
		GameObject prefab = Resources.Load(PREFAB_PATH) as GameObject;
		// Resets the local transform so the new instance starts at the origin, unrotated and at
		// unit scale.
		GameObject go = Object.Instantiate(prefab) as GameObject;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go.GetComponent<WebViewDialog>();
	}
	
	public void Start()
	{
		web_view.OnLoadComplete += on_load_complete;
		web_view.OnWebViewShouldClose += OnWebViewClosing;
	}
	
	private void on_load_complete(UniWebView view, bool is_successful, string error)
	{
		if (on_load_completed != null)
		{
			// Passes the current URL, the error text and the success flag, in that order.
			on_load_completed.safe_invoke(view.currentUrl, error, is_successful);
		}
	}

	private void on_token_and_secert_recieved(string info)
	{
		if (on_token_secret_received != null)
		{
			on_token_secret_received.safe_invoke(info);
		}
	}
	
	public string URL
	{
		get { return web_view.currentUrl; }
	}
	
	public OnLoadCompleted OnLoadCompleted
	{
		get { return on_load_completed; }
		set { on_load_completed = value; }
	}
	
	public OnTokenAndSecretReceived OnTokenAndSecretReceived
	{
		get { return on_token_secret_received; }
		set { on_token_secret_received = value; }
	}
	
	public void Load(string url)
	{
		web_view.Load(url);
	}
	
	public void close()
	{
		// Stops loading and hides the native view before destroying the object that owns it.
		web_view.Stop();
		web_view.Hide();
		Destroy(gameObject);
	}
	
	public void Show()
	{
		web_view.Show();
	}
	
	public void Hide()
	{
		web_view.Hide();
	}
	
	public bool AutoShowWhenLoaded
	{
		get { return web_view.autoShowWhenLoadComplete; }
		set { web_view.autoShowWhenLoadComplete = value; }
	}
	
	public void CleanCookie()
	{
		web_view.CleanCookie();
	}
	
	public void CleanCache()
	{
		web_view.CleanCache();
	}

	private bool OnWebViewClosing(UniWebView view)
	{
		on_load_complete(view, false, "Dialog closed");
		close();
		// Returning true lets the web view go ahead and close.
		return true;
	}
}
