// Runs the game server stand-in on free local ports and points the game's settings at it, before any game class loads.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public static class GameFixture
    {
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        public static GameServer.Server Server;
        static readonly object sync = new object();

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [ModuleInitializer]
        internal static void Init()
        {
            int http = FreePort(), chat = FreePort();
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + http + "/");
            Environment.SetEnvironmentVariable("CHAT_SERVER", "127.0.0.1:" + chat);
            Directory.CreateDirectory(Dir);
            Server = new GameServer.Server(http, chat, Path.Combine(Dir, "server-state.json"));
            Server.Start();
        }

        /// <summary>Each test meets a server of its own, with only the seeded players (a restart inside a test keeps it).</summary>
        public static void FreshServer()
        {
            Server.Stop();
            Server = new GameServer.Server(Server.HttpPort, Server.ChatPort, Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".json"));
            for (int i = 0; ; i++)   // the old listener may hold the port a moment after Stop
            {
                try { Server.Start(); return; }
                catch (Exception e) when ((e is HttpListenerException || e is SocketException) && i < 50) { Server.Stop(); Thread.Sleep(100); }
            }
        }

        /// <summary>A fresh engine with its own data folder, the host's first scene (the preloader on mobile), and a player driving it.</summary>
        public static Host.Player StartGame(string user_id)
        {
            Monitor.Enter(sync);
            EngineLoop.Reset();
            ResetStatics();
            UnityEngine.Random.seed = 1;   // the same rolls each run, so a battle's outcome repeats
            Application.SetDataPath(Path.Combine(Dir, user_id));
            Config.viewer_id = user_id;
            return new Host.Player(Host.PreloaderScene.Start());
        }

        /// <summary>What a new process would start with: the game's statics that a quit or an earlier start leave set.</summary>
        static void ResetStatics()
        {
            const BindingFlags all = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            Config.quiting = false;
            ClanManager.loaded = false;
            foreach (var t in typeof(Scene).Assembly.GetTypes())
                if (!t.ContainsGenericParameters)
                    for (var b = t.BaseType; b != null; b = b.BaseType)
                        if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(Singleton<>)) b.GetField("_instance", all).SetValue(null, null);
            foreach (var f in typeof(StatisticsManager).GetFields(all)) if (f.FieldType == typeof(bool) && !f.IsLiteral) f.SetValue(null, false);
            typeof(socialapi.DORDAVIOSocApi).GetField("_inited", all).SetValue(null, false);
            typeof(MobileBundleManager).GetField("is_loaded", all).SetValue(null, false);
        }

        /// <summary>The player's record as the server stand-in holds it now.</summary>
        public static System.Collections.Generic.Dictionary<string, object> Stored(string uid) { lock (Server.Lock) return Server.State.Player(uid); }

        public static void StopGame()
        {
            EngineLoop.Quit();
            EngineLoop.Reset();
            Monitor.Exit(sync);
        }

        /// <summary>Runs frames until the condition holds or the time is up (game seconds, paced to the clock).</summary>
        public static bool RunUntil(Host.Player player, Func<bool> condition, float seconds = 15)
        {
            for (float t = 0; t < seconds; t += 0.1f)
            {
                if (condition()) return true;
                player.Wait(0.1f);
            }
            return condition();
        }
    }
}
