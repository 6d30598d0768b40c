/*
 * Drives the startup flow frame by frame through GameDriver and checks the game's private state by
 * name. The flow covered runs from the loading counter into the splash and title, through the pad
 * that presses Start becoming primary and Back exiting from press start. It also covers the menu's
 * music toggle and return, starting level 0, the trial limits on a second pad, and the catalogue's
 * slide, wrap and zoom. Each test builds its own driver and disposes it, so no state carries
 * between tests.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace Outbreak_On_Uranus.Tests
{
    /// <summary>Start, press start, the title menu and the catalogue.</summary>
    public class StartTests
    {
        [Fact]
        public void Loading_counts_to_the_splash_then_fades_to_the_title()
        {
            using (GameDriver game = new GameDriver())
            {
                Assert.Equal("Load", game.State);
                // Halfway, at counter 11, the game is still loading; the splash must be reached
                // with the counter at exactly 22.
                game.Until(() => game.Get<int>("Load_Counter") == 11);
                Assert.Equal("Load", game.State);
                Assert.True(game.Until(() => game.State == "Splash"));
                Assert.Equal(22, game.Get<int>("Load_Counter"));
                game.ToTitle();
                // By the time the title is reached, the splash must have run at least 120 frames.
                Assert.True(game.Get<int>("Splash_Counter") >= 120);
                Assert.True(game.Get<bool>("Press_Start"));
                Assert.True(game.Get<Cue>("Music").IsPlaying);
            }
        }

        [Fact]
        public void Start_on_the_second_pad_makes_it_the_primary_pad()
        {
            using (GameDriver game = new GameDriver())
            {
                // Pad(1) adds a second pad and ToMenu(1) presses Start on it, so pad 1 becomes
                // primary and its profile name is used.
                game.Pad(1);
                game.ToMenu(1);
                Assert.Equal(1, game.Get<int>("Primary_Pad"));
                Assert.Equal(System.Environment.UserName, game.Get<string>("Primary_Player_Name"));
            }
        }

        [Fact]
        public void Back_on_press_start_exits()
        {
            using (GameDriver game = new GameDriver())
            {
                bool exited = false;
                // Exiting is hooked so a Back press that ends the game can be observed as a flag.
                game.Game.Exiting += (sender, args) => exited = true;
                game.ToTitle();
                game.Tap(GameDriver.Back);
                Assert.True(exited);
            }
        }

        [Fact]
        public void Menu_B_toggles_the_music_and_Back_returns_to_press_start()
        {
            using (GameDriver game = new GameDriver())
            {
                game.ToMenu();
                game.Tap(GameDriver.B);
                // Each B press flips Music_Is_On, so two presses restore it.
                Assert.False(game.Get<bool>("Music_Is_On"));
                game.Tap(GameDriver.B);
                Assert.True(game.Get<bool>("Music_Is_On"));
                game.Tap(GameDriver.Back);
                Assert.True(game.Get<bool>("Press_Start"));
            }
        }

        [Fact]
        public void Menu_A_starts_the_first_level()
        {
            using (GameDriver game = new GameDriver())
            {
                game.ToPlay();
                Assert.Equal(0, game.Get<int>("Level"));
                // Player2 at -1 means a single player; level index 0 is the first level.
                Assert.Equal(-1, game.Get<int>("Player2"));
            }
        }

        [Fact]
        public void In_trial_X_on_another_pad_does_not_join_and_LB_gives_the_message_box()
        {
            using (GameDriver game = new GameDriver())
            {
                game.Pad(1);
                game.ToMenu();
                // X on pad 1 is a join request; forty frames later the game must still be on Title
                // with Secondary_Pad at -1.
                game.Tap(GameDriver.X, 1);
                game.Frames(40);
                Assert.Equal("Title", game.State);
                Assert.Equal(-1, game.Get<int>("Secondary_Pad"));
                game.Tap(GameDriver.LB);
                // LB on pad 0 opens a message box addressed to player 1, and answering it closes
                // the guide.
                Assert.Equal("MESSAGE FOR PLAYER 1", GameDriver.Of<string>(game.Get<object>("Error"), "Title"));
                game.AnswerBox("MESSAGE FOR PLAYER 1", 0, 1);
                Assert.False(Guide.IsVisible);
            }
        }

        [Fact]
        public void Catalogue_slides_wraps_zooms_and_returns_to_the_title()
        {
            using (GameDriver game = new GameDriver())
            {
                game.ToMenu();
                game.Tap(GameDriver.Y);
                Assert.True(game.Until(() => game.Settled("MIROVIA")));
                object catalogue = game.Get<object>("MIROVIA");
                // Y opens the catalogue, which starts on image 18.
                Assert.Equal(18, GameDriver.Of<int>(catalogue, "Image"));

                // Forcing image 0 means one left press must wrap to 35, the last image, within 12
                // frames.
                GameDriver.SetOf(catalogue, "Image", 0);
                game.Tap(GameDriver.DPadLeft);
                Assert.True(game.Until(() => GameDriver.Of<int>(catalogue, "Image") == 35, 12));
                // A full right tilt held for one frame must step from 35 forward and wrap back to
                // 0.
                game.Axis(0, GameDriver.LeftX, 32767);
                game.Frames(1);
                game.Axis(0, GameDriver.LeftX, 0);
                Assert.True(game.Until(() => GameDriver.Of<int>(catalogue, "Image") == 0, 6));
                game.Frames(2);

                // A zooms in and B zooms out; Back then leaves the catalogue for the title.
                game.Tap(GameDriver.A);
                Assert.True(GameDriver.Of<bool>(catalogue, "Is_Zoomed"));
                game.Tap(GameDriver.B);
                Assert.False(GameDriver.Of<bool>(catalogue, "Is_Zoomed"));
                game.Frames(20);
                game.Tap(GameDriver.Back);
                Assert.True(game.Until(() => game.Settled("Title")));
            }
        }
    }
}
