// Stand-in for OK's REST API (GET fb.do at the flashvars' api_server), the methods OKNetwork calls: the network can't be
// had here. The game server stand-in serves it at /ok/fb.do (the host's page points api_server there). The session's
// player is the one its session_key names (the page makes it "session-<user id>"); their friends, all playing the game,
// are the players the server stand-in seeds; names come from the players it keeps. A published post is logged and kept.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer;

using Map = Dictionary<string, object>;

public static class OkApi
{
    static string Error(int code, string msg) => Json.Write(State.D("error_code", (long)code, "error_msg", msg));

    /// <summary>One fb.do call: its JSON answer.</summary>
    public static string Answer(Server server, Dictionary<string, string> q)
    {
        string session = q.GetValueOrDefault("session_key") ?? "";
        if (!session.StartsWith("session-")) return Error(102, "PARAM_SESSION_EXPIRED : Session expired");
        string uid = session["session-".Length..];
        lock (server.Lock)
        {
            var st = server.State;
            var friends = st.Players.Where(kv => (bool)State.M(kv.Value)["bot"]).Select(kv => (object)kv.Key).ToList();
            switch (q.GetValueOrDefault("method"))
            {
                case "users.hasAppPermission": return "false";   // the player granted the app nothing
                case "friends.getAppUsers": return Json.Write(State.D("uids", friends));
                case "friends.get": return Json.Write(friends);
                case "users.getInfo":
                    return Json.Write((q.GetValueOrDefault("uids") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Distinct()
                        .Where(id => id == uid || friends.Contains(id)).Select(id =>
                        {
                            var name = (st.Player(id) is Map p ? State.User(p)["name"] as string : null) ?? id;
                            int sp = name.IndexOf(' ');
                            return (object)State.D("uid", id, "first_name", sp < 0 ? name : name[..sp], "last_name", sp < 0 ? "" : name[(sp + 1)..],
                                "pic_1", "", "gender", "male", "birthday", "", "locale", "ru");
                        }).ToList());
                case "stream.publish":
                    Console.WriteLine($"[ok] stream.publish by {uid}: \"{q.GetValueOrDefault("message")}\" attachment {q.GetValueOrDefault("attachment")}");
                    var post = State.D("what", "ok_stream_publish", "user_id", uid, "time", (long)State.Now, "id", st.NextId(),
                        "message", q.GetValueOrDefault("message"), "attachment", q.GetValueOrDefault("attachment"));
                    st.Records.Add(post);
                    return Json.Write(post["id"].ToString());
                default: return Error(3, "METHOD : Method not supported");
            }
        }
    }
}
