// Stand-in for the game's HTTP server (form POST in, hashed JSON out; replays): the real server can't be had.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace GameServer;

using Map = Dictionary<string, object>;

public class Server
{
    /// <summary>The game's version every answer carries (a newer one than the client's SharedConfig.version makes it ask for an
    /// update), e.g. GAME_SERVER_VERSION=2; 1 by default.</summary>
    public int Version = int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_VERSION"), out var v) ? v : 1;

    public readonly int HttpPort, ChatPort;
    public readonly string StatePath, ReplayDir;
    public readonly State State;
    public readonly object Lock = new object();
    public bool Tutorial = Environment.GetEnvironmentVariable("GAME_SERVER_TUTORIAL") == "1";
    /// <summary>Players given the developer role (Role.role_dev) at login, e.g. GAME_SERVER_DEVS="me1,me2"; none by default.</summary>
    public readonly HashSet<string> Devs = new HashSet<string>((Environment.GetEnvironmentVariable("GAME_SERVER_DEVS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
    internal readonly Chat Chat;
    HttpListener _http;
    Thread _thread;

    public Server(int httpPort, int chatPort, string statePath)
    {
        HttpPort = httpPort;
        ChatPort = chatPort;
        StatePath = statePath;
        ReplayDir = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(statePath)), "replays");
        State = State.Load(statePath);
        // Timed events running from now, e.g. GAME_SERVER_ACTIONS="temp_instability:3600,heroweek:86400" (name:seconds).
        var acts = Environment.GetEnvironmentVariable("GAME_SERVER_ACTIONS");
        if (!string.IsNullOrEmpty(acts))
            State.Root["actions"] = acts.Split(',').Select(a => a.Split(':')).Where(a => a.Length == 2)
                .ToDictionary(a => a[0].Trim(), a => (object)State.D("start_time", (long)State.Now, "end_time", (long)State.Now + State.N(a[1])));
        Chat = new Chat(this);
    }

    public void Start()
    {
        _http = new HttpListener();
        _http.Prefixes.Add($"http://127.0.0.1:{HttpPort}/");
        _http.Start();
        _thread = new Thread(Loop) { IsBackground = true, Name = "game-http" };
        _thread.Start();
        if (ChatPort > 0) Chat.Start(ChatPort);
        Console.WriteLine($"[server] http://127.0.0.1:{HttpPort}/ chat 127.0.0.1:{ChatPort} state {StatePath}");
    }

    public void Stop()
    {
        try { _http?.Stop(); _http?.Close(); } catch { }
        Chat.Stop();
        lock (Lock) State.Save(StatePath);
    }

    void Loop()
    {
        while (_http.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = _http.GetContext(); } catch { return; }
            try { Serve(ctx); }
            catch (Exception e) { Console.WriteLine("[server] " + e); try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch { } }
        }
    }

    void Serve(HttpListenerContext ctx)
    {
        var req = ctx.Request;
        var res = ctx.Response;
        string path = req.Url.AbsolutePath;
        if (req.HttpMethod == "GET")
        {
            if (path == "/ok/fb.do") { Send(res, 200, Encoding.UTF8.GetBytes(OkApi.Answer(this, Protocol.ParseUrlEncoded(req.Url.Query.TrimStart('?')))), "application/json"); return; }
            var m = Regex.Match(path, @"^/replays/([A-Za-z0-9_\-]+\.rpl)$");
            string file = m.Success ? Path.Combine(ReplayDir, m.Groups[1].Value) : null;
            if (file != null && File.Exists(file)) Send(res, 200, File.ReadAllBytes(file), "application/octet-stream");
            else Send(res, 404, Encoding.UTF8.GetBytes("not found"), "text/plain");
            return;
        }
        byte[] body;
        using (var ms = new MemoryStream()) { req.InputStream.CopyTo(ms); body = ms.ToArray(); }
        byte[] binary = null;
        Dictionary<string, string> form;
        string ct = req.ContentType ?? "";
        var bm = Regex.Match(ct, @"boundary=""?([^"";]+)""?");
        if (ct.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase) && bm.Success)
            form = Protocol.ParseMultipart(body, bm.Groups[1].Value, out binary);
        else
            form = Protocol.ParseUrlEncoded(Encoding.UTF8.GetString(body));
        if (path.StartsWith("/stats/"))   // the statistics service's form posts (DORDAVIOStatistics): kept, not signed
        {
            lock (Lock) { var r = State.D("what", "stats", "time", (long)State.Now); foreach (var kv in form) r[kv.Key] = kv.Value; State.Records.Add(r); }
            Send(res, 200, Encoding.UTF8.GetBytes("ok"), "text/plain");
            return;
        }
        string json = Handle(form, binary);
        if (json == null) Send(res, 403, Encoding.UTF8.GetBytes("bad sig"), "text/plain");
        else Send(res, 200, Encoding.UTF8.GetBytes(Protocol.Wrap(json)), "text/plain; charset=utf-8");
    }

    static void Send(HttpListenerResponse res, int code, byte[] data, string type)
    {
        res.StatusCode = code;
        res.ContentType = type;
        res.ContentLength64 = data.Length;
        res.OutputStream.Write(data, 0, data.Length);
        res.Close();
    }

    /// <summary>
    /// Runs one request: checks the sig, applies the turbo batch in order, then the command.
    /// Returns the answer JSON (without the hash prefix), or null when the sig is wrong.
    /// </summary>
    public string Handle(IDictionary<string, string> form, byte[] binary = null)
    {
        if (!Protocol.Verify(form))
        {
            Console.WriteLine("[server] refused: bad sig for command " + G(form, "command"));
            return null;
        }
        lock (Lock)
        {
            string command = G(form, "command") ?? "";
            string uid = G(form, "user_id");
            if (string.IsNullOrEmpty(uid)) uid = G(form, "force_user_id");
            if (string.IsNullOrEmpty(uid) && form.TryGetValue("device_id", out var dev) && !string.IsNullOrEmpty(dev))
                uid = "d" + Protocol.Md5(dev)[..10];
            if (string.IsNullOrEmpty(uid)) uid = "guest" + State.NextId();
            var player = State.Player(uid);
            bool isNew = player == null;
            if (isNew) player = State.NewPlayer(uid, null, false);
            if (isNew && Tutorial) State.TutorialKit(player);

            var resp = State.D("version", (long)Version, "server_time", 0.0, "seed", 0L);
            long seed = State.N(player["seed"]);
            seed = Math.Max(seed, State.N(G(form, "seed")));

            // The turbo batch: turbo[i][key] grouped by i, in order.
            var turbo = new SortedDictionary<int, Dictionary<string, string>>();
            var rx = new Regex(@"^turbo\[(\d+)\]\[(.+)\]$");
            var own = new Dictionary<string, string>();
            foreach (var kv in form)
            {
                var m = rx.Match(kv.Key);
                if (!m.Success) { own[kv.Key] = kv.Value; continue; }
                int i = int.Parse(m.Groups[1].Value);
                if (!turbo.TryGetValue(i, out var t)) turbo[i] = t = new Dictionary<string, string>();
                t[m.Groups[2].Value] = kv.Value;
            }
            foreach (var t in turbo.Values)
            {
                seed = Math.Max(seed, State.N(t.GetValueOrDefault("seed")));
                Run(t.GetValueOrDefault("command") ?? "", t, player, resp, null, true, isNew);
            }
            Run(command, own, player, resp, binary, false, isNew);

            seed = Math.Max(seed, State.N(player["seed"]));
            player["seed"] = seed;
            resp["seed"] = seed;
            resp["server_time"] = State.Now;
            try { State.Save(StatePath); } catch (Exception e) { Console.WriteLine("[server] save failed: " + e.Message); }
            return Json.Write(resp);
        }
    }

    static string G(IDictionary<string, string> f, string k) => f.TryGetValue(k, out var v) ? v : null;

    void Run(string command, Dictionary<string, string> args, Map player, Map resp, byte[] binary, bool turbo, bool isNew)
    {
        var c = new Ctx { Server = this, S = State, P = player, A = args, R = resp, Binary = binary, Turbo = turbo, IsNew = isNew,
            Tm = args.TryGetValue("tm", out var tm) ? State.F(tm) : State.Now, Seed = (int)State.N(args.GetValueOrDefault("seed")) };
        try
        {
            // NoMoneyDialog buys the missing money with gold for a batched or a directly sent command (create, create_hero, create_clan).
            // As TurboProcessor.prepare_turbo_cmd, the money is added before the command spends it, and capped only after.
            bool force = args.ContainsKey("force_buy_money") && Commands.BuyMoney(c, c.Num("force_buy_money"), false);
            if (Commands.Table.TryGetValue(command, out var h)) h(c);
            else Console.WriteLine($"[server] unknown command '{command}' accepted ({string.Join(", ", args.Keys.Where(k => k != "sig"))})");
            if (force) c.U["money"] = Math.Min(State.N(c.U["money"]), State.N(c.U["max_money"]));
        }
        catch (Exception e)
        {
            Console.WriteLine($"[server] command '{command}' failed: {e.Message}");
        }
    }
}

/// <summary>One command being applied: the player, its arguments, the answer being built.</summary>
public class Ctx
{
    public Server Server;
    public State S;
    public Map P;
    public Dictionary<string, string> A;
    public Map R;
    public byte[] Binary;
    public bool Turbo, IsNew;
    public double Tm;
    /// <summary>The client's reward seed when it ran the command (RewardManager.seed), moved on by each roll.</summary>
    public int Seed;

    public string Arg(string k) => A.GetValueOrDefault(k);
    public long Num(string k) => State.N(A.GetValueOrDefault(k));
    public Map U => State.User(P);
    public string Uid => State.S(U["user_id"]);
}
