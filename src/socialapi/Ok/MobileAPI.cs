/*
 * Tracks the signed-in mobile social network user for the game. A stored session is reused at
 * startup, and otherwise a fresh login is run through MobileAPIWrapper. Either path ends in a
 * current-user request whose answer fills app_user and raises ACCOUNT_CHANGE. A failed login
 * reports the failure to IntegrationManager.
 */
using System;
using System.Collections;
using UnityEngine;

namespace socialapi.Ok
{
	public class MobileAPI : IMobileApi
	{
        private SocApiUser app_user;

		public MobileAPI ()
		{
		}

        /// <summary>
        /// The account is replaced and ACCOUNT_CHANGE is raised only when the request succeeded and
        /// returned a non-empty body. Failures leave the previous user in place.
        /// </summary>
        void OnRecievedAppUserInfo(bool isSuccessful, string response) {
            RtsDebug.Log("[Mobile OK] Current user info request isSuccessfull = " + isSuccessful + " response = " + response);
			if (isSuccessful) {
				if (!String.IsNullOrEmpty(response)) {
					Hashtable data = MiniJsonExtensions.hashtableFromJson(response);
                    SocApiUser lastAppUser = app_user;
                    app_user = FetchUserInfo(data);
						dispatchEvent(new SimpleEvent(MobileApiEvent.ACCOUNT_CHANGE));
				}
			}
        }

        /// <summary>
        /// Fields read with "as string" become null when they are missing or not strings. Country
        /// is set only when a non-null "location" entry exists.
        /// </summary>
        private SocApiUser FetchUserInfo(Hashtable data) {
			SocApiUser user = new SocApiUser();

			user.network_id = data ["uid"] as string;
			user.first_name = data ["first_name"] as string;
			user.last_name = data ["last_name"] as string;
			user.sex = data ["gender"] as string;
            user.photo = data["pic_1"] as string;

            user.bdate = data["birthday"] as string;

            if (data.ContainsKey("location") && data["location"] != null) {
                Hashtable locationHash = data["location"] as Hashtable;
                user.country = locationHash["country"] as string;
            }
		
			return user;
		}

        /// <summary>
        /// After a successful login the session is already saved, so the queued user-info request
        /// is signed with the new token.
        /// </summary>
        void OnAuthorizationComplete(bool is_successful, string error) {
			if (is_successful) {
                RtsDebug.Log("[Mobile OK] Oauth succeeded");
                MonoSingleton<MobileAPIWrapper>.Instance.AddRequest(Request.CurrentUserInfo(OnRecievedAppUserInfo));
			} else {
                RtsDebug.Log("[Mobile OK] Failed to authorize! Error: " + error);
				Singleton<IntegrationManager>.Instance.on_fail_integration("od");
            }

        }

		/// <summary>
		/// Connected means user info has arrived, not merely that a token exists.
		/// </summary>
		public override bool isConnected() {
            return app_user != null;
		}

		public override void init() {
            MonoSingleton<MobileAPIWrapper>.Instance.Init();

			if (MonoSingleton<MobileAPIWrapper>.Instance.IsValidSession) {
				MonoSingleton<MobileAPIWrapper>.Instance.AddRequest(Request.CurrentUserInfo(OnRecievedAppUserInfo));
			}
		}

		public override void connect() {
            MonoSingleton<MobileAPIWrapper>.Instance.Authorize(OnAuthorizationComplete);
		}

		/// <summary>
		/// Behaves like init: the saved session is loaded, and the user is fetched only while that
		/// session is still valid.
		/// </summary>
		public override void connect_after_load() {
            MonoSingleton<MobileAPIWrapper>.Instance.Init();
			if (MonoSingleton<MobileAPIWrapper>.Instance.IsValidSession) {
				MonoSingleton<MobileAPIWrapper>.Instance.AddRequest(Request.CurrentUserInfo(OnRecievedAppUserInfo));
			}
		}

	    /// <summary>
	    /// Clears both the in-memory user and the saved token and secret, so the next start needs a
	    /// new login.
	    /// </summary>
	    public override void disconnect() {
            app_user = null;
            MonoSingleton<MobileAPIWrapper>.Instance.Reset();

			dispatchEvent(new SimpleEvent(MobileApiEvent.ACCOUNT_CHANGE));

            Config.gui_manager.refresh_gui();
	    }

        public override void reset() {
            app_user = null;
            dispatchEvent(new SimpleEvent(MobileApiEvent.ACCOUNT_CHANGE));
        }

		public override string account {
			get { return app_user != null ? app_user.network_id : string.Empty; }
		}

	}
}
