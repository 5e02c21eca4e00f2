/*
 * Bridges the game to the social network's browser-side API and its REST endpoints. init_api asks
 * the hosting page to start that API and passes this object's scene path. Nothing in this code
 * calls the private string methods, so they are entry points invoked by name from outside. Their
 * results reach subscribers as events through the shared dispatcher. Api requests run as
 * coroutines: each LoaderOk fetches its URL and then hands itself back to LoadedHandler, which
 * routes the text or error to the caller's delegates.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Security.Cryptography;
using JsonFx.Json;

namespace socialapi.Ok
{
	public class FAPIWrapper:MonoSingleton<FAPIWrapper>
    {
        public const string FAPIConnectedEvent = "fapiConnected";
        public const string FAPIConnectErrorEvent= "fapiConnectError";
        public const string FAPICallbackEvent = "fapiCallback";

        private EventDispatcher _dispatcher;

        private string _apiConnection;

        public FAPIWrapper()
        {
        }
  
        /// <summary>
        /// The dispatcher is only created here, so AddEventListener or any callback that runs
        /// before Awake would use a null dispatcher.
        /// </summary>
        void Awake() 
        {
			_dispatcher = new EventDispatcher();
		}

        /// <summary>
        /// The page gets the connection string plus this object's hierarchy path, which it needs to
        /// address FAPIInited, FAPIInitError, FAPICallback and FAPIEvent by name.
        /// </summary>
        public void init_api(string api_connection)
        {
			Application.ExternalCall("InitializeFAPI", api_connection, transform.GetPath());
		}

        public void AddEventListener(string type, EventDispatcherDelegate handler) {
			_dispatcher.addEventListener(type, handler);
		}

		public void RemoveEventListener(string type, EventDispatcherDelegate handler) {
			_dispatcher.removeEventListener(type, handler);
		}

        /// <summary>
        /// The JSON must carry "method", "result" and "data" keys. The first two are turned into
        /// strings and "data" is passed on untouched inside a FAPIEvent tagged FAPICallbackEvent.
        /// </summary>
        private void FAPICallback(string json)
        {
            RtsDebug.Log("FAPICallback "+json);
            Hashtable data = MiniJsonExtensions.hashtableFromJson(json);
			_dispatcher.dispatchEvent(new FAPIEvent(FAPICallbackEvent, data["method"].ToString(), data["result"].ToString(), data["data"]));
		}

        private void FAPIInited (string responce)
        {
            RtsDebug.Log("FAPIInitCallback "+responce);
            _dispatcher.dispatchEvent(new SimpleEvent(FAPIConnectedEvent));
        }

        private void FAPIInitError(string responce)
        {
            RtsDebug.Log("ErrorInitCallback "+responce);
            _dispatcher.dispatchEvent(new SimpleEvent(FAPIConnectErrorEvent));
        }

        /// <summary>
        /// Only the "od_like" event counts toward quests, as one "add" step. Any other event type
        /// is parsed and then ignored.
        /// </summary>
        private void FAPIEvent(string json) 
        {
            Hashtable data = MiniJsonExtensions.hashtableFromJson(json);
			string type = data["event"].ToString();

            if (type == "od_like") {
                QuestManager.add_event(type, String.Empty, 1, 0, "add");
			}
        }

        /// <summary>
        /// Each call gets its own LoaderOk and coroutine, so several requests may be in flight at
        /// once and finish in any order.
        /// </summary>
        public void Api(string request, SocApiDataDelegate completeHandler, SocApiDataDelegate errorHandler = null)
        {
            Debug.Log("Requese OK API "+request);
			LoaderOk load = new LoaderOk(request, LoadedHandler, completeHandler, errorHandler);
			StartCoroutine(load.Load());
        }

        /// <summary>
        /// The sender is always the LoaderOk that finished. Once its handlers have run, the loader
        /// is destroyed so it releases the WWW and delegates.
        /// </summary>
        private void LoadedHandler(object data)
        {
            LoaderOk load = data as LoaderOk;
			WWW content = load.Content;
			if (!String.IsNullOrEmpty(content.error)) {
                Debug.Log(content.error);
				if (load.ErrorHandler != null)
					load.ErrorHandler(content.error);
			} else {
                Debug.Log(content.text);
				load.CompleteHandler(content.text);
			}
			load.Destroy();
			load = null;
        }
	}

	public class FAPIEvent : SimpleEvent {
		
		private string _method;
		private string _result;
		private object _data;
		
		public FAPIEvent (string type, string method, string result, object data):base(type) {
			_method = method;
			_result = result;
			_data = data;
		}
		
		public string Method {
			get { return _method;}
		}
		
		public string Result {
			get { return _result;}
		}
		
		public object Data {
			get { return _data;}
		}
	}

	/// <summary>
	/// Holds one GET request and its callbacks until the response arrives. The wrapper handler is
	/// kept separately so the wrapper, and not the caller, decides which callback to run.
	/// </summary>
	public class LoaderOk {

		private string _urlRequest;
		private SocApiDataDelegate _completeHandler;
		private SocApiDataDelegate _errorHandler;
		private SocApiDataDelegate _fapiWrapperHandler;
		private WWW _loader;

		public LoaderOk (string urlRequest, SocApiDataDelegate fapiWrapperHandler, SocApiDataDelegate completeHandler, SocApiDataDelegate errorHandler = null) {
			_urlRequest = urlRequest;
			_completeHandler = completeHandler;
			_errorHandler = errorHandler;
			_fapiWrapperHandler = fapiWrapperHandler;
		}

		/// <summary>
		/// The loader waits for the WWW download to finish and only then passes itself to the
		/// wrapper handler. Content is therefore null until this coroutine has yielded.
		/// </summary>
		public IEnumerator Load() {
			_loader = new WWW(_urlRequest);
			yield return _loader;
            _fapiWrapperHandler(this);
		}

		public void Destroy() {
			if (_loader != null) {
				_loader.Dispose();
			}
			_loader = null;
			_completeHandler = null;
			_errorHandler = null;
			_urlRequest = null;
		}

		public SocApiDataDelegate CompleteHandler {
			get {return _completeHandler;}
		}

		public SocApiDataDelegate ErrorHandler {
			get {return _errorHandler;}
		}

		public WWW Content {
			get {return _loader;}
		}
	}
}
