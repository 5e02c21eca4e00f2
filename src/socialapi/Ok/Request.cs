/*
 * Describes one signed POST call to the mobile social network's REST API. Parameters are kept in a
 * SortedDictionary, and they are enumerated in that order both to build the signature and to fill
 * the form. Process posts the form and reports success or failure through OnComplete. The static
 * factories build the user and friend queries with the app key and the current access token.
 */
using System;
using System.Collections.Generic; // For dictionary
using UnityEngine;

namespace socialapi.Ok
{
	public class Request
	{
		public const string METHOD_GROUP_USERS = "users";
		public const string METHOD_GROUP_FRIENDS = "friends";

		public const string METHOD_NAME_GETINFO = "getInfo";
		public const string METHOD_NAME_GET_CURRENT_USER_INFO = "getCurrentUser";
        public const string METHOD_NAME_GET_LOGGED_IN_USER_INFO = "getLoggedInUser";

		public const string METHOD_NAME_GET = "get";

		public const string PARAM_SIGNATURE = "sig";
		public const string PARAM_ACCESS_TOKEN = "access_token";
		public const string PARAM_ERROR = "error";
		public const string PARAM_SESSION_SECRET_KEY = "session_secret_key";
		public const string PARAM_USER_IDS = "uids";
		public const string PARAM_FIELDS = "fields";
		public const string PARAM_APPLICATION_KEY = "application_key";
		public const string PARAM_SESSION_KEY = "session_key";
		public const string PARAM_METHOD = "method";
		
		public const string GENERIC_USER_INFO_FIELDS = "uid,first_name,last_name,gender,birthday,location,pic_1";

		/// <summary>
		/// GenericUsersInfo sends user ids in slices of this size.
		/// </summary>
		private const int USERS_GET_INFO_PORTION = 100;

        public RequestDelegate OnComplete;

		public string MethodName { get; set; }
		public string MethodGroup { get; set; }

		protected SortedDictionary<string, string> parameters;

        /// <summary>
        /// Each row of the n×2 array is a key/value pair. LongLength is 2n, so n rows are read, and
        /// a repeated key throws from Add.
        /// </summary>
        public Request(string methodName, string methodGroup, string[,] parameters) {
			MethodName = methodName;
			MethodGroup = methodGroup;

			this.parameters = new SortedDictionary<string, string>();
			for (int i = 0; i < parameters.LongLength / 2; i++) {
				this.parameters.Add(parameters[i, 0], parameters[i, 1]);
			}
		}

		protected Request() { }

		/// <summary>
		/// The signature joins key=value pairs in key order, with no separators and without the
		/// access token. It then appends the MD5 of token plus app secret, hashes the whole string
		/// with MD5 and lowercases the result.
		/// </summary>
		protected virtual string Hash {
			get {
				string unencrypted = string.Empty;
				string ha = string.Empty;
		
				foreach (KeyValuePair<string, string> parameter in parameters) {
					if (parameter.Key != Request.PARAM_ACCESS_TOKEN) {
						ha += parameter.Key + "=" + parameter.Value;
					}
				}

				ha += MD5Wrapper.Md5Sum(MobileAPIWrapper.accessToken + MobileAPIWrapper.AppSecret);

				return MD5Wrapper.Md5Sum(ha).ToLower();
			}
		}

		/// <summary>
		/// The form carries every parameter, the token included, and the signature is added last
		/// under "sig".
		/// </summary>
		protected virtual WWWForm Parameters {
			get {
				WWWForm form = new WWWForm();

				foreach (KeyValuePair<string, string> parameter in parameters) {
					form.AddField(parameter.Key, parameter.Value);
		        }

				form.AddField(PARAM_SIGNATURE, Hash);
		
				return form;
			}
		}

		protected string URL {
            get { return "https://api.odnoklassniki.ru/api/" + MethodGroup + "/" + MethodName; }
		}
		
		/// <summary>
		/// OnComplete receives the error text on failure and the response body on success.
		/// </summary>
		public virtual System.Collections.IEnumerator Process() {
			WWW response = new WWW(URL, Parameters);
            Debug.Log("[Mobile OK] Processing request " + URL);
			yield return response;
			if (OnComplete != null) {
				if (!string.IsNullOrEmpty(response.error)) {
					OnComplete(false, response.error);
				} else {
					OnComplete(true, response.text);
				}
			}
			response.Dispose();
		}

		/// <summary>
		/// The token and app key are read when this is called, so it must be built after login.
		/// </summary>
		public static PartialRequest GenericUsersInfo(string[] userIds, RequestDelegate completionHandler) {
			string methodName = METHOD_NAME_GETINFO;
			string methodGroup = METHOD_GROUP_USERS;

			SortedDictionary<string, string> parameters = new SortedDictionary<string, string>();
			parameters.Add(PARAM_FIELDS, GENERIC_USER_INFO_FIELDS);
			parameters.Add(PARAM_APPLICATION_KEY, MobileAPIWrapper.AppKey);
			parameters.Add(PARAM_ACCESS_TOKEN, MobileAPIWrapper.accessToken);

			PartialRequest request = new PartialRequest(methodName, methodGroup, parameters, new KeyValuePair<string, string[]>(PARAM_USER_IDS, userIds), USERS_GET_INFO_PORTION);
			request.OnComplete += completionHandler;
			
			return request;
		}

		public static Request CurrentUserInfo(RequestDelegate completionHandler) {
			Request request = new Request(METHOD_NAME_GET_CURRENT_USER_INFO, METHOD_GROUP_USERS, new string[,] {
				{ PARAM_APPLICATION_KEY, MobileAPIWrapper.AppKey },
				{ PARAM_ACCESS_TOKEN, MobileAPIWrapper.accessToken },
				{ PARAM_FIELDS, GENERIC_USER_INFO_FIELDS }
			});
			
			request.OnComplete += completionHandler;
			
			return request;
		}

		public static Request CurrentUserFriendsIds (RequestDelegate completionHandler) {
			Request request = new Request(METHOD_NAME_GET, METHOD_GROUP_FRIENDS, new string[,] {
				{ PARAM_APPLICATION_KEY, MobileAPIWrapper.AppKey },
				{ PARAM_ACCESS_TOKEN, MobileAPIWrapper.accessToken }
			});

			request.OnComplete += completionHandler;

			return request;
		}
	}
}
