// Stand-in for the web page a web build of the game runs in: the page's JavaScript with the social network's JS API
// it loads (VK: API calls, invite/order/payment boxes; OK: FAPI and its UI boxes). The browser and the networks can't be
// had here. The page hands over the flashvars, answers the game's ExternalCalls with a SendMessage on a later frame (as
// a page's JavaScript does), and keeps what it shows in StandInLog.social as "[Page:vk] ..." / "[Page:ok] ...".
// Order and payment boxes end cancelled: nothing is ever paid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
    public class Page : MonoBehaviour
    {
        // The player's friends on the network: the players the server stand-in seeds (stubs/GameServer/State.cs), by their names there.
        static readonly string[][] friends = { new[] { "1000001", "Commander", "Rex" }, new[] { "1000002", "Major", "Vega" } };
        const string AppId = "1", AppKey = "local-app";

        string network, viewer, wrapper, fapi;
        int posts;
        readonly List<Action> later = new List<Action>();
        readonly Queue<Hashtable> vk_answers = new Queue<Hashtable>();

        /// <summary>
        /// Opens the page for GAME_SOCIAL_NETWORK vk, ok or iframe (else none): the game runs as the web build, whose only
        /// web start (Scene.init_api) asks its page for the flashvars. vk and ok name the network in them; iframe names none,
        /// so the game takes its default network (vk). The player is this machine's.
        /// </summary>
        public static Page Open(string network, string viewer)
        {
            if (network != "vk" && network != "ok" && network != "iframe") return null;
            SharedConfig.social_network = "iframe";
            var go = new GameObject("page");
            go.hideFlags = HideFlags.HideInHierarchy;
            DontDestroyOnLoad(go);
            var page = go.AddComponent<Page>();
            page.network = network == "iframe" ? null : network;
            page.viewer = viewer;
            Application.ExternalPage = page.Call;
            return page;
        }

        bool Ok { get { return network == "ok"; } }

        static string Md5(string s)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return string.Concat(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
        }

        static void Log(string line)
        {
            Console.WriteLine(line);
            lock (StandInLog.social) StandInLog.social.Add(line);
        }

        /// <summary>The page's SendMessage into the player: delivered on the next frame.</summary>
        void Send(string path, string method, object value)
        {
            later.Add(() =>
            {
                var go = GameObject.Find(path);
                if (go == null) Console.WriteLine("[Page] SendMessage: object " + path + " not found");
                else go.SendMessage(method, value);
            });
        }

        void Update()
        {
            var now = later.ToArray();
            later.Clear();
            foreach (var a in now) a();
            // VK's answers go to the API wrapper once it has told the page its path.
            var api = wrapper != null ? GameObject.Find(wrapper) : null;
            while (api != null && vk_answers.Count > 0) api.SendMessage("handle_responce", vk_answers.Dequeue().toJson());
        }

        Hashtable Flashvars()
        {
            var vars = new Hashtable();
            if (network != null) vars["network"] = network;
            if (Ok)
            {
                string session = "session-" + viewer;   // the OK REST stand-in knows the session's player by it
                vars["logged_user_id"] = viewer;
                vars["application_key"] = AppKey;
                vars["session_key"] = session;
                vars["session_secret_key"] = Md5(session + AppKey);
                vars["apiconnection"] = AppId + "_" + viewer;
                vars["api_server"] = Environment.GetEnvironmentVariable("GAME_OK_API_SERVER") ?? SharedConfig.servers[0] + "ok/";
            }
            else
            {
                vars["viewer_id"] = viewer;
                vars["api_id"] = AppId;
                vars["auth_key"] = Md5(AppId + "_" + viewer + "_" + AppKey);
                vars["language"] = "0";
            }
            return vars;
        }

        void Call(string name, object[] args)
        {
            string a0 = args.Length > 0 ? args[0] as string : null, a1 = args.Length > 1 ? args[1] as string : null;
            switch (name)
            {
                case "SendFlashvarsToPlayer": Send(a0, "set_flashvars", Flashvars().toJson()); break;
                case "SetWrapperPath": wrapper = a0; break;
                case "VkApi": vk_answers.Enqueue(VkApi(a0, MiniJsonExtensions.hashtableFromJson(a1) ?? new Hashtable())); break;
                case "VkMethod": VkMethod(a0, MiniJsonExtensions.hashtableFromJson(a1 ?? "null") ?? new Hashtable()); break;
                case "InitializeFAPI": fapi = a1; Send(fapi, "FAPIInited", "ok"); break;
                case "FAPI.UI.showInvite":
                    Log("[Page:ok] invite box: \"" + a0 + "\"; closed, nobody invited");
                    FapiCallback("showInvite", "cancel", "");
                    break;
                case "FAPI.UI.showNotification":
                    Log("[Page:ok] request box: \"" + a0 + "\"; closed, nobody chosen");
                    FapiCallback("showNotification", "cancel", "");
                    break;
                case "FAPI.UI.showPermissions":
                    Log("[Page:ok] permissions box: " + a0 + "; closed, nothing granted");
                    FapiCallback("showPermissions", "cancel", "");
                    break;
                case "FAPI.UI.showConfirmation":   // (method, text, sig): the player confirms, the page signs it for the REST call
                    Log("[Page:ok] confirmation of " + a0 + ": \"" + a1 + "\"; confirmed");
                    FapiCallback("showConfirmation", "ok", Md5(args[2] + "confirmed"));
                    break;
                case "FAPI.UI.showPayment":   // (name, description, code, price, ...)
                    Log("[Page:ok] payment box: \"" + a0 + "\" (" + args[2] + ") for " + args[3] + " OK; cancelled, nothing paid");
                    FapiCallback("showPayment", "cancel", "");
                    break;
            }
        }

        void FapiCallback(string method, string result, string data)
        {
            Send(fapi, "FAPICallback", new Hashtable { { "method", method }, { "result", result }, { "data", data } }.toJson());
        }

        Hashtable Profile(string id)
        {
            var f = friends.FirstOrDefault(x => x[0] == id);
            if (f == null && id != viewer) return null;
            return new Hashtable { { "uid", id }, { "first_name", f != null ? f[1] : viewer }, { "last_name", f != null ? f[2] : "" },
                { "photo_medium", "" }, { "sex", "" }, { "bdate", "" } };
        }

        /// <summary>VK's API methods the game calls: an answer {"response": ...} or {"error": ...}.</summary>
        Hashtable VkApi(string method, Hashtable p)
        {
            object response;
            switch (method)
            {
                case "users.get":   // no ids: the current user
                    var ids = (p["uids"] as string ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    response = new ArrayList((ids.Length == 0 ? new[] { viewer } : ids.Distinct()).Select(Profile).Where(x => x != null).ToArray());
                    break;
                case "friends.getAppUsers":
                case "friends.get":
                    response = new ArrayList(friends.Select(f => (object)long.Parse(f[0])).ToArray());
                    break;
                case "wall.post":
                    Log("[Page:vk] wall.post on " + p["owner_id"] + "'s wall: \"" + p["message"] + "\" attachments " + p["attachments"]);
                    response = new Hashtable { { "post_id", ++posts } };
                    break;
                default:
                    return new Hashtable { { "error", new Hashtable { { "error_code", 3 }, { "error_msg", "Unknown method passed" } } } };
            }
            return new Hashtable { { "response", response } };
        }

        /// <summary>VK's boxes: invite and request boxes close with nobody chosen, order and payment boxes are cancelled.</summary>
        void VkMethod(string method, Hashtable p)
        {
            switch (method)
            {
                case "showOrderBox":
                    Log("[Page:vk] order box: " + p["type"] + " " + (p["item"] ?? p["votes"]) + "; cancelled, nothing paid");
                    if (wrapper != null) Send(wrapper, "on_order_cancel", null);
                    break;
                case "showPaymentBox":
                    Log("[Page:vk] payment box: " + p["votes"] + " votes; cancelled, nothing paid");
                    break;
                case "showInviteBox":
                    Log("[Page:vk] invite box; closed, nobody invited");
                    break;
                case "showRequestBox":
                    Log("[Page:vk] request box: \"" + p["message"] + "\"; closed, nobody chosen");
                    break;
            }
        }
    }
}
