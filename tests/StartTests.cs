using Xunit;

namespace Tests
{
    [Collection("game")]
    public class StartTests
    {
        [Fact]
        public void Start_signs_in_logs_in_and_loads_the_base()
        {
            var player = GameFixture.StartGame("start1");
            try
            {
                Assert.True(GameFixture.RunUntil(player, () => Config.scene != null && Config.scene.is_connected), "login answered");
                Assert.Equal("start1", Config.app_user.user_id);
            }
            finally { GameFixture.StopGame(); }
        }
    }
}
