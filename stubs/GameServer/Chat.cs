// Stand-in for the game's chat server (newline-separated JSON over TCP): the real chat server can't be had.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer;

using Map = Dictionary<string, object>;
using static State;

internal class Chat
{
    const int Keep = 50;
    readonly Server _srv;
    readonly List<Conn> _conns = new List<Conn>();
    readonly Dictionary<string, List<Map>> _posts = new Dictionary<string, List<Map>>();
    // The donations to the kept help posts, sent again with the posts (ChatManager reads a message's "events").
    readonly Dictionary<string, List<Map>> _events = new Dictionary<string, List<Map>>();
    long _postId;
    TcpListener _listener;

    class Conn
    {
        public TcpClient Client;
        public NetworkStream Stream;
        public string Uid, Clan;
        public readonly object WriteLock = new object();
    }

    public Chat(Server srv) { _srv = srv; }

    public void Start(int port)
    {
        // Listens on the loopback address only, so only a client on the same machine can connect,
        // unlike a live chat server that players reach over the network.
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                TcpClient cl;
                try { cl = _listener.AcceptTcpClient(); } catch { return; }
                var conn = new Conn { Client = cl, Stream = cl.GetStream() };
                lock (_conns) _conns.Add(conn);
                new Thread(() => Read(conn)) { IsBackground = true, Name = "chat-conn" }.Start();
            }
        }) { IsBackground = true, Name = "chat-accept" }.Start();
    }

    public void Stop()
    {
        try { _listener?.Stop(); } catch { }
        lock (_conns) { foreach (var c in _conns) try { c.Client.Close(); } catch { } _conns.Clear(); }
    }

    void Read(Conn conn)
    {
        try
        {
            using var reader = new StreamReader(conn.Stream, new UTF8Encoding(false));
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Trim().Length == 0) continue;
                try { if (Json.Parse(line) is Map msg) lock (_srv.Lock) Handle(conn, msg); }
                catch (Exception e) { Console.WriteLine("[chat] bad message: " + e.Message); }
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        finally
        {
            lock (_conns) _conns.Remove(conn);
            try { conn.Client.Close(); } catch { }
        }
    }

    string ClanChannel(string uid)
    {
        var p = _srv.State.Player(uid);
        var c = p == null ? null : _srv.State.ClanOf(p);
        return c == null ? null : "clan_" + S(c["id"]);
    }

    List<Map> Channel(string ch) => _posts.TryGetValue(ch, out var l) ? l : _posts[ch] = new List<Map>();
    List<Map> Events(string ch) => _events.TryGetValue(ch, out var l) ? l : _events[ch] = new List<Map>();

    void Handle(Conn conn, Map msg)
    {
        string cmd = S(msg.GetValueOrDefault("cmd"));
        if (cmd == "login")
        {
            conn.Uid = S(msg.GetValueOrDefault("user_id"));
            conn.Clan = ClanChannel(conn.Uid);
            Send(conn, D("chanel", "common", "posts", Channel("common").ToList(), "events", new List<object>(), "old", true));
            if (conn.Clan != null) Send(conn, D("chanel", conn.Clan, "posts", Channel(conn.Clan).ToList(), "events", Events(conn.Clan).ToList(), "old", true));
            return;
        }
        if (conn.Uid == null) return;
        var player = _srv.State.Player(conn.Uid);
        switch (cmd)
        {
            case "post":
            {
                string ch = S(msg.GetValueOrDefault("chanel")) ?? "common";
                if (ch != "common") ch = conn.Clan;
                if (ch == null || player == null || N(User(player).GetValueOrDefault("chat_ban_time")) > Now) return;
                string text = S(msg.GetValueOrDefault("text")) ?? "";
                Post(ch, NewPost(player, "text", text.Length > 160 ? text[..160] : text));
                break;
            }
            case "call_clan_help":
                if (conn.Clan == null || player == null) return;
                var help = NewPost(player, "help", S(msg.GetValueOrDefault("text")) ?? "");
                help["capacity"] = N(msg.GetValueOrDefault("capacity"));
                help["current_capacity"] = N(msg.GetValueOrDefault("current_capacity"));
                Post(conn.Clan, help);
                break;
            case "clan_action":
                if (conn.Clan != null && player != null) Post(conn.Clan, NewPost(player, "clan_action", S(msg.GetValueOrDefault("data")) ?? "{}"));
                break;
            case "share_replay":
                if (player != null) Post(conn.Clan ?? "common", NewPost(player, "replay", S(msg.GetValueOrDefault("data")) ?? "{}"));
                break;
            case "update_user":
            case "update_clan":
            {
                string ch = ClanChannel(conn.Uid);
                if (ch != conn.Clan)
                {
                    conn.Clan = ch;
                    if (ch != null) Send(conn, D("chanel", ch, "posts", Channel(ch).ToList(), "events", Events(ch).ToList(), "old", true));
                }
                break;
            }
            case "donate_item":
            {
                if (conn.Clan == null) return;
                long postId = N(msg.GetValueOrDefault("post_id")), size = Math.Max(1, N(msg.GetValueOrDefault("size")));
                var post = Channel(conn.Clan).FirstOrDefault(x => N(x["post_id"]) == postId && S(x["type"]) == "help");
                if (post == null || S(post["user_id"]) == conn.Uid) return;
                // The post keeps the room filled when it was made; its donations come as events (ChatLine adds them up).
                long cur = N(post["current_capacity"]) + Events(conn.Clan).Where(e => N(e["post_id"]) == postId).Sum(e => N(e["size"])), cap = N(post["capacity"]);
                if (cur + size > cap) return;
                long item = N(msg.GetValueOrDefault("item_id")), level = N(msg.GetValueOrDefault("level"));
                var ev = D("post_id", postId, "user_id", conn.Uid, "item_id", item, "level", level, "size", size, "time", (long)Now);
                Events(conn.Clan).Add(ev);
                Broadcast(conn.Clan, D("chanel", conn.Clan, "posts", new List<object>(), "events", new List<object> { ev }));
                break;
            }
            default:
                Console.WriteLine("[chat] unknown cmd " + cmd);
                break;
        }
    }

    Map NewPost(Map player, string type, string text)
    {
        var card = _srv.State.Card(player);
        var post = D("post_id", ++_postId, "user_id", card["user_id"], "type", type, "text", text, "name", card["name"],
            "level", card["level"], "rating", card["rating"], "clan_id", card["clan_id"], "time", (long)Now);
        if (card.TryGetValue("clan_name", out var cn)) { post["clan_name"] = cn; post["clan_icon"] = card["clan_icon"]; }
        return post;
    }

    void Post(string ch, Map post)
    {
        var list = Channel(ch);
        list.Add(post);
        if (list.Count > Keep) { Events(ch).RemoveAll(e => N(e["post_id"]) == N(list[0]["post_id"])); list.RemoveAt(0); }
        Broadcast(ch, D("chanel", ch, "posts", new List<object> { post }, "events", new List<object>()));
    }

    void Broadcast(string ch, Map msg)
    {
        List<Conn> to;
        lock (_conns) to = _conns.Where(c => c.Uid != null && (ch == "common" || c.Clan == ch)).ToList();
        foreach (var c in to) Send(c, msg);
    }

    static void Send(Conn c, Map msg)
    {
        var bytes = Encoding.UTF8.GetBytes(Json.Write(msg) + "\n");
        try { lock (c.WriteLock) c.Stream.Write(bytes, 0, bytes.Length); }
        catch (Exception) { try { c.Client.Close(); } catch { } }
    }
}
