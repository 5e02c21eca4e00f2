/*
 * Drives the game client through the life of a session against the test server: start-up behind
 * the load screen, the keep-alive sync, the idle and offline disconnects with a new login, and
 * settings, name and colour kept across a restart. Each test gets a fresh server from the
 * constructor and starts a game under its own uid. It then acts on the UI and polls with
 * GameFixture.RunUntil until the client, and where it matters the server's stored records or
 * player, show the expected result. The game is stopped in finally, so a failing step never leaves
 * a client running for the next test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The shared "game" collection keeps these tests from running in parallel with the other game
    /// tests, since all of them use GameFixture's static server and the client's static Config.
    /// </summary>
    [Collection("game")]
    public class SessionTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts on a fresh server.
        /// </summary>
        public SessionTests() { GameFixture.FreshServer(); }

        /// <summary>
        /// Counts the server's log records of one kind for one user, read under the server's lock
        /// like every other read of server state here; for example, one keep-alive gives
        /// Records(uid, "sync") == 1.
        /// </summary>
        static int Records(string uid, string what)
        {
            lock (GameFixture.Server.Lock)
                return GameFixture.Server.State.Records.Cast<Dictionary<string, object>>()
                    .Count(r => (string)r["what"] == what && (string)r["user_id"] == uid);
        }

        /// <summary>
        /// The base counts as loaded only when the scene is connected, the object manager holds at
        /// least one building and the load screen is hidden again; connected alone is not enough,
        /// because the cover can still be up.
        /// </summary>
        static bool Loaded()
        {
            return Config.scene != null && Config.scene.is_connected && Config.object_manager != null
                && Config.object_manager.buildings.Count > 0 && !Config.scene.load_screen.gameObject.activeSelf;
        }

        /// <summary>
        /// The current dialog, or null when none is shown, so tests can assert either its type or
        /// that nothing is open.
        /// </summary>
        static BaseDialog Top() { return Config.gui_manager.shown_dialog_count > 0 ? Config.gui_manager.get_current_dialog() : null; }

        // A restart is a new process: the game's statics start fresh (the quit flag, plain singletons, inited statistics and social API).
        static string Label(string path) { return Host.Player.Find(path).GetComponent<UILabel>().text; }

        [Fact]
        public void Start_shows_the_load_screen_until_the_base_is_in_and_logs_no_errors()
        {
            var errors = new List<string>();
            // Only errors and exceptions are collected; warnings and plain log lines don't fail
            // the test.
            Application.LogCallback log = (msg, stack, type) => { if (type == LogType.Exception || type == LogType.Error) errors.Add(msg + "\n" + stack); };
            var player = GameFixture.StartGame("sess_start");
            try
            {
                // The callback is registered inside try, so a failure from here on still reaches
                // StopGame.
                Application.RegisterLogCallback(log);
                player.Wait(0.1f);
                // The same callback goes to ErrorManager's log_proxy, so whatever is passed to
                // that proxy lands in the same list.
                ErrorManager.Instance.log_proxy = log;
                // After only 0.1 s the sign-in has not finished, so the cover must still be up and
                // the scene not yet connected.
                Assert.True(Config.scene.load_screen.gameObject.activeSelf, "cover shown while signing in");
                Assert.False(Config.scene.is_connected);
                Assert.True(GameFixture.RunUntil(player, Loaded), "base loaded and cover hidden");
                // One more second lets a late error or a dialog that opens on its own show up
                // before the checks.
                player.Wait(1f);
                Assert.Null(Top());
                Assert.Empty(errors);
                // Errors the client reports to the server would be stored as "client_error"
                // records; there must be none.
                Assert.Equal(0, Records("sess_start", "client_error"));
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Keeps_alive_disconnects_when_idle_or_offline_and_logs_in_again()
        {
            const string uid = "sess_online";
            var player = GameFixture.StartGame(uid);
            // player_online_time is a static that every later test reads, so it is saved here and
            // restored both right after its use and in finally.
            int online = SharedConfig.player_online_time;
            try
            {
                Assert.True(GameFixture.RunUntil(player, Loaded));
                // Keep-alive: an active player's session sends sync after 150 s without a server answer.
                typeof(Scene).GetField("_inactive_timer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Config.scene, 149.9f);
                // The private timer was pushed to 149.9 s by reflection; moving the mouse marks
                // the player as active, so within a few frames the 150 s limit passes and exactly
                // one sync reaches the server.
                Input.SetMousePosition(new Vector3(200, 200, 0));
                Assert.True(GameFixture.RunUntil(player, () => Records(uid, "sync") == 1, 5), "sync reached the server");
                Assert.True(Config.scene.is_connected);

                // Idle past player_online_time: disconnected, cover and offline dialog.
                SharedConfig.player_online_time = 1;
                // With the limit at 1 s, the idle session is dropped within the 5 s wait; the
                // limit is restored at once so the later login is not dropped again a second after
                // it.
                Assert.True(GameFixture.RunUntil(player, () => Top() is OfflineDialog, 5), "offline dialog");
                SharedConfig.player_online_time = online;
                Assert.False(Config.scene.is_connected);
                Assert.True(Config.scene.load_screen.gameObject.activeSelf);

                // The server is gone: the login fails and the dialog comes back with the connection error.
                GameFixture.Server.Stop();
                // With the server stopped, pressing OK starts a login that must fail.
                Host.Player.Click(Host.Player.Find("ok_btn"));
                // The title is compared with the language table's text for the key, so the check
                // does not depend on the language in use.
                Assert.True(GameFixture.RunUntil(player, () => Top() is OfflineDialog && Label("OfflineDialog(Clone)/title") == LanguageManager.get_key("connection_error_title"), 10), "connection error");
                Assert.False(Config.scene.is_connected);
                // The button's label gains a "(" while the reconnect countdown runs.
                Assert.True(GameFixture.RunUntil(player, () => Label("OfflineDialog(Clone)/ok_btn/text").Contains("("), 3), "reconnect countdown runs");

                // Back online: the dialog's button logs in and the base loads again.
                GameFixture.Server.Start();
                Host.Player.Click(Host.Player.Find("ok_btn"));
                Assert.True(GameFixture.RunUntil(player, Loaded), "logged in again");
                Assert.Null(Top());

                // Escape in the base asks to exit; Escape again closes that question.
                Input.PressKey(KeyCode.Escape);
                player.Wait(0.1f);
                // The first Escape opens an alert asking to exit.
                Assert.IsType<AlertDialog>(Top());
                Input.PressKey(KeyCode.Escape);
                Assert.True(GameFixture.RunUntil(player, () => Top() == null, 3), "escape closes the top dialog");
                // Closing the question must not have asked the engine to quit.
                Assert.False(EngineLoop.QuitRequested);
            }
            finally
            {
                // Stopping and starting the server leaves it running for later tests whichever
                // step failed, including one after the server was stopped above.
                SharedConfig.player_online_time = online;
                GameFixture.Server.Stop();
                GameFixture.Server.Start();
                GameFixture.StopGame();
            }
        }

        [Fact]
        public void Settings_name_and_colour_hold_after_a_restart()
        {
            const string uid = "sess_settings";
            var player = GameFixture.StartGame(uid);
            try
            {
                Assert.True(GameFixture.RunUntil(player, Loaded));
                // Sound and music start unmuted, so each click below is a switch from on to off.
                Assert.False(Config.sound_muted || Config.music_muted);
                Host.Player.Click(Host.Player.Find("screen_panel/settings"));
                player.Wait(0.5f);
                Assert.IsType<SettingsDialog>(Top());
                // The graphics label is read before the toggles, so both the change and its
                // survival across the restart can be checked.
                string best = Label("m_b_graph_quality");
                // Each of the four toggles is clicked once: sound, music, damage numbers and
                // graphics quality.
                foreach (var b in new[] { "m_b_audio", "m_b_music", "m_b_dmg", "m_b_graph_quality" }) Host.Player.Click(Host.Player.Find(b));
                Assert.True(Config.sound_muted && Config.music_muted && !SettingsManager.show_damage_float_text);
                Assert.Equal(LanguageManager.get_key("text_off"), Label("m_b_audio"));
                string fast = Label("m_b_graph_quality");
                Assert.NotEqual(best, fast);
                Host.Player.Click(Host.Player.Find("m_b_cam"));   // the next of the scene's camera rigs
                Assert.Equal("camera 2", Label("m_b_cam"));

                // A new name: an empty one is refused with an alert, a real one reaches the server.
                Host.Player.Click(Host.Player.Find("m_b_change_name"));
                player.Wait(0.5f);
                // An empty name must be refused with an alert and must not reach the server.
                Host.Player.Find("ChangeNameDialog(Clone)/input").GetComponent<UIInput>().value = "";
                Host.Player.Click(Host.Player.Find("save_btn"));
                Assert.IsType<AlertDialog>(Top());
                // Closing the alert returns to the name dialog, so a real name can be typed.
                Top().close();
                player.Wait(0.5f);
                Host.Player.Find("ChangeNameDialog(Clone)/input").GetComponent<UIInput>().value = "Iron Tester";
                Host.Player.Click(Host.Player.Find("save_btn"));
                Assert.True(GameFixture.RunUntil(player, () => (string)GameServer.State.User(GameFixture.Stored(uid))["name"] == "Iron Tester", 5), "name on the server");

                // A new colour from the colour picker (the settings dialog's colour button).
                Assert.IsType<SettingsDialog>(Top());
                Host.Player.Click(Host.Player.Find("m_b_color"));
                player.Wait(0.5f);
                Assert.IsType<ColorPickDialogMobile>(Top());
                Host.Player.Click(Host.Player.Find("ColorItem/btn"));
                // The expected value is the last entry of SharedConfig.colors, the colour the
                // clicked item must carry.
                int colour = SharedConfig.colors.Last();
                Assert.True(GameFixture.RunUntil(player, () => GameServer.State.N(GameServer.State.User(GameFixture.Stored(uid))["color"]) == colour, 10), "colour on the server");
                Host.Player.Click(Host.Player.Find("m_ok"));
                Host.Player.Click(Host.Player.Find("close_btn"));
                player.Wait(0.5f);
                // Stopping and starting again inside try plays a restart; finally then stops the
                // second game.
                GameFixture.StopGame();

                player = GameFixture.StartGame(uid);
                Assert.True(GameFixture.RunUntil(player, Loaded));
                Assert.True(Config.sound_muted && Config.music_muted && !SettingsManager.show_damage_float_text);
                Assert.Equal("Iron Tester", Config.app_user.name);
                // The change_name_flag bit set in tutorial_flag marks the single rename as used.
                Assert.True((Config.app_user.tutorial_flag & SharedConfig.change_name_flag) > 0, "the one rename is used");
                Assert.Equal(colour, (int)Config.app_user.color);
                Host.Player.Click(Host.Player.Find("screen_panel/settings"));
                player.Wait(0.5f);
                Assert.Equal(LanguageManager.get_key("text_off"), Label("m_b_music"));
                Assert.Equal(fast, Label("m_b_graph_quality"));
            }
            finally { GameFixture.StopGame(); }
        }
    }
}
