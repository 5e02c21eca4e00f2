/*
 * Each test starts a game client against a fresh in-process server and checks the whole start-up
 * path. Every check polls shared static game state (`Config`, the screen dump) with
 * `GameFixture.RunUntil` until it holds. Every test calls `StopGame` in `finally`, so a failed
 * assertion does not leave a client running. The mobile tests switch `SharedConfig.social_network`
 * to "mobile" and set it back to "no" on the way out, because that static setting outlives the
 * test.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs tests of one collection one after another, which these tests need because they
    /// share static game and server state.
    /// </summary>
    [Collection("game")]
    public class StartTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test begins with a fresh server.
        /// </summary>
        public StartTests() { GameFixture.FreshServer(); }

        [Fact]
        public void Start_signs_in_logs_in_and_loads_the_base()
        {
            var player = GameFixture.StartGame("start1");
            try
            {
                // A connected scene is taken as the sign that the login request was answered.
                Assert.True(GameFixture.RunUntil(player, () => Config.scene != null && Config.scene.is_connected), "login answered");
                Assert.True(GameFixture.RunUntil(player, () => Config.object_manager != null && Config.object_manager.buildings.Count > 0), "base loaded");
                Assert.Equal("start1", Config.app_user.user_id);
                // The money is matched as the screen text shows it, with a space between the
                // thousands.
                Assert.True(GameFixture.RunUntil(player, () => Host.Player.Screen().Contains("resources_panel/resource1: 1 000")), "money shown");
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Mobile_start_checks_the_version_in_the_preloader_loads_the_bundles_and_the_base()
        {
            SharedConfig.social_network = "mobile";
            GameFixture.Server.Version = SharedConfig.version + 1;   // a newer game on the server: the preloader stops at the notice
            var player = GameFixture.StartGame("pre1");
            try
            {
                Assert.True(GameFixture.RunUntil(player, () => Host.Player.Screen().Contains("title: Игра обновлена!")), "update notice");
                // Two more seconds with no `Scene` object show that the preloader stayed on the
                // notice and did not load the main scene.
                player.Wait(2);
                Assert.Null(Object.FindObjectOfType<Scene>());
            }
            finally { GameFixture.StopGame(); }
            // With equal versions the preloader passes, and the same user is started again.
            GameFixture.Server.Version = SharedConfig.version;
            player = GameFixture.StartGame("pre1");
            try
            {
                // The label is taken while the preloader is still up, so its text can be read once
                // the base has loaded.
                var progress = Object.FindObjectOfType<PrealoderGUI>().progress_label;
                Assert.True(GameFixture.RunUntil(player, () => Config.scene != null && Config.scene.is_connected && Config.object_manager.buildings.Count > 0), "base loaded");
                // The back-reference forces both numbers to be equal and nonzero, so "512 Кб / 512
                // Кб" passes but "300 Кб / 512 Кб" fails.
                Assert.Matches(@"^([1-9]\d*) Кб / \1 Кб$", progress.text);   // the bundles' progress, full when the main scene was loaded
            }
            finally { GameFixture.StopGame(); SharedConfig.social_network = "no"; }
        }

        [Fact]
        public void Mobile_reload_from_the_error_dialog_starts_the_game_again_and_loads_the_base()
        {
            SharedConfig.social_network = "mobile";
            var player = GameFixture.StartGame("reload1");
            try
            {
                Assert.True(GameFixture.RunUntil(player, () => Config.object_manager != null && Config.object_manager.buildings.Count > 0), "base loaded");
                // The first scene is kept so the later check can tell a restarted scene from the
                // old one.
                var first = Config.scene;
                // An error logged through Unity is expected to raise the `ErrorDialog` that the
                // next line waits for.
                Debug.LogError("test failure in the game");
                Assert.True(GameFixture.RunUntil(player, () => Object.FindObjectOfType<ErrorDialog>() != null), "error dialog");
                player.Run("click refresh");
                // A different scene instance that is connected, has its buildings and shows the
                // money proves a full restart rather than a hidden dialog.
                Assert.True(GameFixture.RunUntil(player, () => Config.scene != first && Config.scene.is_connected && Config.object_manager.buildings.Count > 0
                    && Host.Player.Screen().Contains("resource1: 1 000")), "base loaded again");
                Assert.Null(Object.FindObjectOfType<ErrorDialog>());
            }
            finally { GameFixture.StopGame(); SharedConfig.social_network = "no"; }
        }
    }
}
