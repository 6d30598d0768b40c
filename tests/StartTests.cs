using Xunit;

namespace Outbreak_On_Uranus.Tests
{
    public class StartTests
    {
        [Fact]
        public void Loading_counts_to_the_splash_then_fades_to_the_title()
        {
            using (GameDriver game = new GameDriver())
            {
                Assert.Equal("Load", game.State);
                game.Until(() => game.Get<int>("Load_Counter") == 11);
                Assert.Equal("Load", game.State);
                Assert.True(game.Until(() => game.State == "Splash"));
                Assert.Equal(22, game.Get<int>("Load_Counter"));
                game.ToTitle();
                Assert.True(game.Get<int>("Splash_Counter") >= 120);
            }
        }
    }
}
