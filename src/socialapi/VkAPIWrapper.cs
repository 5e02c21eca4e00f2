/*
 * Sends calls to the browser-side social network API through the hosting page, one at a time.
 * APIConnection queues calls and asks the page to run the head one. The page answers through
 * VkApiWrapper.handle_responce, which resolves that call and starts the next. VkApiWrapper also
 * turns payment and quest callbacks from the page into dispatched events and quest progress.
 */
using System.Collections.Generic;
using System.Collections;
using System.Security.Cryptography;
using UnityEngine;
using socialapi;
using JsonFx.Json;

namespace socialapi {
	public class APIConnection:EventDispatcher {
		
		private Queue request_queue;
		private VkAPIRequest current_request;

		/// <summary>
		/// The wrapper's handle_responce forwards to whichever connection was built last, so a
		/// newer one takes over all responses.
		/// </summary>
		public APIConnection() { 
			request_queue = new Queue();
			MonoSingleton<VkApiWrapper>.Instance.api_con = this;
		}

		public void api(string method, Hashtable prms, SocApiDataDelegate on_complite = null, SocApiDataDelegate on_error = null) {
			var request = new VkAPIRequest(method, prms, on_complite, on_error);
			request_queue.Enqueue(request);
			next_request();
		}
		
		/// <summary>
		/// Only one call is in flight, and the next is sent only after handle_responce clears
		/// current_request.
		/// </summary>
		private void next_request() {
			if( current_request != null) {
				return;
			}
			
			if( request_queue.Count > 0) {
				current_request = request_queue.Dequeue() as VkAPIRequest;
				if (current_request != null) {
					Application.ExternalCall("VkApi", current_request.method, current_request.prms.toJson());
				}
			}			
		}
		
		public void callMethod(string method, Hashtable prms = null) {
			Application.ExternalCall("VkMethod", method, prms.toJson());
		}
		
		/// <summary>
		/// A "response" key means success. Anything else is passed to the error callback with the
		/// value of "error". The queue always moves on afterwards.
		/// </summary>
		public void handle_responce(Hashtable data) {
			if (current_request != null) {
				if (data.ContainsKey("response")) {
					if (current_request.on_complite != null) {
						current_request.on_complite(data["response"]);
					}
				} else {
					if (current_request.on_error != null) {
						current_request.on_error(data["error"]);
					}
				}
			}
			
			current_request = null;
			next_request();
		}
		
	}
	
	public class VkAPIRequest {
		
		public string method;
		public Hashtable prms;
        public SocApiDataDelegate on_complite;
        public SocApiDataDelegate on_error;
				
		public VkAPIRequest (string method, Hashtable prms, SocApiDataDelegate on_complite = null, SocApiDataDelegate on_error = null){
			this.method = method;
			this.prms = prms;
			this.on_complite = on_complite;
			this.on_error = on_error;
		}
	}
	
	public class VkApiWrapper:MonoSingleton<VkApiWrapper> {
		
		public APIConnection api_con;
		
		public VkApiWrapper() {
		}
		
		/// <summary>
		/// The page learns this object's path here and later addresses its methods by name.
		/// </summary>
		public void Start() {
			Application.ExternalCall("SetWrapperPath", transform.GetPath());        
		}
		
		public void handle_responce( string json_data) {
			api_con.handle_responce(MiniJsonExtensions.hashtableFromJson(json_data));
		}
		
		/// <summary>
		/// Order events are dispatched on the current APIConnection, so one must have been
		/// constructed first.
		/// </summary>
		public void on_order_success(int order_id) {
            RtsDebug.Log("Order success " + order_id);
			api_con.dispatchEvent(new SimpleEvent("onOrderSuccess"));
		}
		
		public void on_order_fail() {
			api_con.dispatchEvent(new SimpleEvent("onOrderFail"));
		}
		
		public void on_order_cancel() {
			api_con.dispatchEvent(new SimpleEvent("onOrderCancel"));
		}
		
		public void on_quest_finish() {
			QuestManager.add_event("finish_iframe", string.Empty, 1, 0, "add");			
		}

        void VKEvent(string ev)
        {
            if (ev == "vk_menu" || ev == "vk_like" || ev == "vk_share") {
                QuestManager.add_event(ev, string.Empty, 1, 0, "add");
			}
        }
		
	}

}
