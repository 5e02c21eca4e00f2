/*
 * Handles login and the request queue for the mobile social network API. Authorize opens a web
 * view on the OAuth page. Once the redirect URI loads, the token and session secret are parsed
 * from the URL fragment, stored in static fields and PlayerPrefs, and the caller's callback runs
 * once. Init restores them on later starts, and IsValidSession checks their age against the server
 * clock. Requests go through a single queue, which a single coroutine drains strictly one after
 * another.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace socialapi.Ok
{
	public class MobileAPIWrapper : MonoSingleton<MobileAPIWrapper>
	{
        private const string SCOPE_VALUABLE_ACCESS = "VALUABLE_ACCESS";
        private const string RESPONSE_TYPE_TOKEN = "token";
        private const string AUTH_LAYOUT = "m";

        private const string PREFS_ACCESS_TOKEN = "mobile_ok_api_access_token";
		private const string PREFS_SESSION_SECRET_KEY = "mobile_ok_api_session_secret_key";
		private const string PREFS_SAVE_TIME = "moble_ok_api_save_time";
        public static string accessToken;
        public static string sessionSecretKey;

		string AuthorizationURL {
			get {
				return string.Format("https://www.odnoklassniki.ru/oauth/authorize?client_id={0}&scope={1}&response_type={2}&redirect_uri={3}&layout={4}",
					AppID, 
					SCOPE_VALUABLE_ACCESS,
					RESPONSE_TYPE_TOKEN,
                    RedirectURI,
					AUTH_LAYOUT
				);
			}
		}

        /// <summary>
        /// Requests are served first in, first out. processingRequest is true while the draining
        /// coroutine is alive.
        /// </summary>
        private Queue<Request> requests = new Queue<Request>();
        private bool processingRequest;

        private WebViewDialog webView;

        private Dictionary<string, string> GetURLParameters(string url) {
            Dictionary<string, string> result = new Dictionary<string, string>();
            string paramsString = url.Substring(url.IndexOf('#') + 1);
            string[] paramsArray = paramsString.Split(new char[] {'&'}, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < paramsArray.Length; i++) {
                string[] temp = paramsArray[i].Split('=');
                result.Add(temp[0], temp[1]);
            }
            return result;
        }

        //	Public methods

        public void Init()
        {
			// Values are restored only when all three keys were saved. A partial set leaves the
			// fields unchanged.
			if (PlayerPrefs.HasKey(PREFS_ACCESS_TOKEN) && PlayerPrefs.HasKey(PREFS_SESSION_SECRET_KEY) && PlayerPrefs.HasKey(PREFS_SAVE_TIME)) {
				authorization_time = PlayerPrefs.GetInt(PREFS_SAVE_TIME);
				accessToken = PlayerPrefs.GetString(PREFS_ACCESS_TOKEN);
				sessionSecretKey = PlayerPrefs.GetString(PREFS_SESSION_SECRET_KEY);
			}
		}

		/// <summary>
		/// With a save time of 1000 and an expiration of 3600, the session is valid while
		/// server_time is below 4600. With no scene loaded, the age check is skipped.
		/// </summary>
		public bool IsValidSession {
			get {
				return !String.IsNullOrEmpty(accessToken) &&
					!String.IsNullOrEmpty(sessionSecretKey) &&
                    (Config.scene == null || authorization_time + SharedConfig.ok_access_token_expiration_time > Config.scene.server_time);
			}
		}

		public static string AppID {
			get { return SharedConfig.ok_app_id; }
		}

		public static string AppKey {
			get { return SharedConfig.ok_app_key;}
		}

		public static string AppSecret {
            get { return SharedConfig.ok_app_secret; }
		}

        /// <summary>
        /// A coroutine starts only when none is running. Requests added during processing are
        /// picked up by the running loop.
        /// </summary>
        public void AddRequest(Request request) {
            requests.Enqueue(request);
            if (!processingRequest) {
                processingRequest = true;
                StartCoroutine(ProcessRequest());
            }
        }

        /// <summary>
        /// Each request's coroutine is waited on in full before the next one is dequeued, so
        /// responses arrive in enqueue order.
        /// </summary>
        IEnumerator ProcessRequest() {
            while (requests.Count > 0) {
                processingRequest = true;
                Request request = requests.Dequeue();
                yield return StartCoroutine(request.Process());
            }
            processingRequest = false;
        }

        private RequestDelegate on_authorization_complete;

        /// <summary>
        /// The handler is added with +=, so calls made before a login finishes share one
        /// completion, and it is cleared once it fires. Cookies are wiped so the login page never
        /// reuses a previous account.
        /// </summary>
        public void Authorize(RequestDelegate on_authorization_complete) {
            this.on_authorization_complete -= on_authorization_complete;
            this.on_authorization_complete += on_authorization_complete;
            webView = WebViewDialog.show_dialog();
            webView.CleanCookie();
			webView.AutoShowWhenLoaded = true;
			webView.OnLoadCompleted += new OnLoadCompleted (this.OnWebLoadComplete);
			webView.Load(AuthorizationURL);
        }

        private bool IsAuthorizationAnswer(string uri) {
            return uri.StartsWith (RedirectURI);
        }

        /// <summary>
        /// The save time comes from the scene's server time, which makes IsValidSession measure age
        /// on the same clock.
        /// </summary>
        private void ProcessAuthorizationAnswer(string url) {
			Dictionary<string, string> parameters = GetURLParameters(url);
			if (parameters.ContainsKey("error")) {
				OnAuthorizationFailed(parameters["error"]);
			} else if (parameters.ContainsKey("access_token") && parameters.ContainsKey("session_secret_key")) {
				accessToken = parameters["access_token"];
				sessionSecretKey = parameters["session_secret_key"];

				PlayerPrefs.SetString(PREFS_ACCESS_TOKEN, accessToken);
				PlayerPrefs.SetString(PREFS_SESSION_SECRET_KEY, sessionSecretKey);
				if (Config.scene != null) {
					PlayerPrefs.SetInt(PREFS_SAVE_TIME, Config.scene.server_time);
				}

				PlayerPrefs.Save();
	
				if (on_authorization_complete != null) {
					on_authorization_complete(true, string.Empty);
					on_authorization_complete = null;
				}
			}
            webView.close();
        }

        private string RedirectURI {
            get { return "okauth://ok"; }
		}

		private void On_Token_Secret_received(string info){
			ProcessAuthorizationAnswer(info);
		}

        /// <summary>
        /// Any page whose URL starts with the redirect URI is treated as the login result. A load
        /// error with a message ends the login as a failure.
        /// </summary>
        void OnWebLoadComplete(string url, string error, bool success) {
            if (IsAuthorizationAnswer(url)) {
                ProcessAuthorizationAnswer(url);
                webView.close();
            }
            if (success){}
            else if (!String.IsNullOrEmpty(error)){
                RtsDebug.Log("[Web View] Load Error: " + error);
                webView.close();
                OnAuthorizationFailed(error);
            }
        }

        void OnAuthorizationFailed(string error) {
            if (on_authorization_complete != null) {
                on_authorization_complete(false, error);
                on_authorization_complete = null;
            }
        }

		private int authorization_time = 0;

		//	Public methods
		
		public void Reset() {
			// The statics are cleared along with the prefs, so IsValidSession turns false at once.
			accessToken = null;
			sessionSecretKey = null;

			PlayerPrefs.DeleteKey(PREFS_ACCESS_TOKEN);
			PlayerPrefs.DeleteKey(PREFS_SESSION_SECRET_KEY);
			PlayerPrefs.DeleteKey(PREFS_SAVE_TIME);
		}

	}
}
