/*
 * Sends one API method several times, each time with a different slice of a long list of values.
 * The list is joined with commas into one parameter per call. Each call is signed like a normal
 * Request, and OnComplete runs once for each slice.
 */
using System;
using System.Collections.Generic; // For dictionary
using UnityEngine;

namespace socialapi.Ok
{
	public class PartialRequest : Request
	{
		private int current_portion;
		private int portion_number;
		private int portion;

		private KeyValuePair<string, string[]> portion_parameter;

		public PartialRequest(string methodName, string methodGroup, SortedDictionary<string, string> parameters, KeyValuePair<string, string[]> portion_parameter, int portion) {
			MethodName = methodName;
			MethodGroup = methodGroup;
			this.portion = portion;

			this.parameters = parameters;

			current_portion = 0;	

			this.portion_parameter = portion_parameter;
			// With 250 ids and a portion of 100, portion_number is ceil(2.5) = 3, giving slices
			// 0–99, 100–199 and 200–249.
			portion_number = Mathf.CeilToInt(portion_parameter.Value.Length / (float)portion);
		}

		string current_data_portion;

		/// <summary>
		/// The joined slice is cached until NextDataPortion clears it. Slice k covers indexes
		/// k*portion up to (k+1)*portion-1, capped at the array length.
		/// </summary>
		string DataPortion {
			get {
				if( string.IsNullOrEmpty(current_data_portion)) {
					current_data_portion = string.Empty;
						for (int i = current_portion * portion, j = (current_portion + 1) * portion; i < j && i < portion_parameter.Value.Length; ++i) {
						if (string.IsNullOrEmpty(current_data_portion)) {
							current_data_portion += portion_parameter.Value[i];
						} else {
							current_data_portion += ',' + portion_parameter.Value[i];	
						}
					}
				}
				return current_data_portion;
			}
		}

		/// <summary>
		/// On the first read no slice has been built yet, so the index stays 0. Each later read
		/// advances it, then writes the new slice into parameters before the request is signed.
		/// </summary>
		bool NextDataPortion {
			get {
				if (!string.IsNullOrEmpty(current_data_portion)) {
					++current_portion;
				}
		
				if (current_portion < portion_number) {
					current_data_portion = null;	
					parameters[portion_parameter.Key] = DataPortion;
					
					return true;
				}
				
				return false;
			}
		}

		protected override string Hash {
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

		protected override WWWForm Parameters {
			get {
				WWWForm form = new WWWForm();
				
				foreach (KeyValuePair<string, string> parameter in parameters) {
					form.AddField(parameter.Key, parameter.Value);
        		}
				
				form.AddField(PARAM_SIGNATURE, Hash);
				
				return form;
			}
		}


		/// <summary>
		/// An empty list gives portion_number 0, so nothing is sent and OnComplete never runs. The
		/// first failing slice reports its error and stops the loop.
		/// </summary>
		public override System.Collections.IEnumerator Process() {
			while(NextDataPortion) {
				WWW response = new WWW(URL, Parameters);
                Debug.Log("[Mobile OK] Processing partial request " + URL);
				yield return response;

				if (OnComplete != null) {
					if (!string.IsNullOrEmpty(response.error)) {
						OnComplete(false, response.error);
						response.Dispose();
						break;
					} else {
						OnComplete(true, response.text);
					}
				}

				response.Dispose();
			}
		}
	}
}
