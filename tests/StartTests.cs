using Xunit;

namespace Tests
{
    [Collection("game")]
    public class StartTests
    {
        public StartTests() { GameFixture.FreshServer(); }

        [Fact]
        public void Start_signs_in_logs_in_and_loads_the_base()
        {
            var player = GameFixture.StartGame("start1");
            try
            {
                Assert.True(GameFixture.RunUntil(player, () => Config.scene != null && Config.scene.is_connected), "login answered");
                Assert.True(GameFixture.RunUntil(player, () => Config.object_manager != null && Config.object_manager.buildings.Count > 0), "base loaded");
                Assert.Equal("start1", Config.app_user.user_id);
                Assert.True(GameFixture.RunUntil(player, () => Host.Player.Screen().Contains("resources_panel/resource1: 1 000")), "money shown");
            }
            finally { GameFixture.StopGame(); }
        }
    }
}
