// Runs the game server stand-in on free local ports and points the game's settings at it, before any game class loads.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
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

        /// <summary>A fresh engine with its own data folder, the host's main scene, and a player driving it.</summary>
        public static Host.Player StartGame(string user_id)
        {
            Monitor.Enter(sync);
            EngineLoop.Reset();
            Application.SetDataPath(Path.Combine(Dir, user_id));
            Config.viewer_id = user_id;
            return new Host.Player(Host.MainScene.Build());
        }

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
