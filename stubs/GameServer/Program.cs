// Stand-in for the game's server process (HTTP game server + TCP chat server): the real servers can't be had.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace GameServer;

public static class Program
{
    public static int Main(string[] args)
    {
        int port = Int("GAME_SERVER_PORT", 8085), chat = Int("CHAT_SERVER_PORT", 8086);
        string state = Environment.GetEnvironmentVariable("GAME_SERVER_STATE");
        if (string.IsNullOrEmpty(state)) state = "run/server-state.json";
        for (int i = 0; i + 1 < args.Length; i++)
        {
            switch (args[i])
            {
                case "--port": port = int.Parse(args[++i]); break;
                case "--chat-port": chat = int.Parse(args[++i]); break;
                case "--state": state = args[++i]; break;
            }
        }
        var server = new Server(port, chat, state);
        server.Start();
        var done = new ManualResetEventSlim();
        using var sigInt = PosixSignalRegistration.Create(PosixSignal.SIGINT, c => { c.Cancel = true; done.Set(); });
        using var sigTerm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; done.Set(); });
        done.Wait();
        server.Stop();
        Console.WriteLine("[server] stopped");
        return 0;
    }

    static int Int(string env, int def) => int.TryParse(Environment.GetEnvironmentVariable(env), out var v) ? v : def;
}
