/*
 * Drives the game frame by frame through a GameDriver and checks what happens between levels:
 * winning, moving on by X, the ending slides, game over, the highscore table and its save file,
 * and the trial's lock. Small helpers read the current music cue and the score table, force a
 * kill, and force a game over with chosen scores. Every test builds its own driver in a using
 * block. The trial test also changes the static Guide.SimulateTrialMode and must put it back,
 * because later tests rely on trial mode being on.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace Outbreak_On_Uranus.Tests
{
    /// <summary>Won and lost levels, the ending, the trial's end and the scores.</summary>
    public class LevelFlowTests
    {
        /// <summary>
        /// Name of the cue now held in the Music field, used to check which stage's music is
        /// playing.
        /// </summary>
        static string Music(GameDriver game) { return game.Get<Cue>("Music").Name; }

        /// <summary>
        /// The score rows of the Highscore object; tests both read them and overwrite them in
        /// place.
        /// </summary>
        static score[] Table(GameDriver game) { return GameDriver.Of<score[]>(game.Get<object>("Highscore"), "Score"); }

        /// <summary>Puts a killing shot of player 1 on the first enemy standing.</summary>
        static void Kill(GameDriver game)
        {
            // Declared outside the lambda so that the zombie found by the wait is the same one
            // shot below.
            object z = null;
            // Players live in the same list as the zombies, so they are skipped, as are zombies
            // already dying or dead; 1200 frames gives the stream time to release one.
            Assert.True(game.Until(() => (z = game.Get<IList>("Zombie").Cast<object>().FirstOrDefault(o => !GameDriver.Of<bool>(o, "Is_Player") && !GameDriver.Of<bool>(o, "Is_Dying") && !GameDriver.Of<bool>(o, "Is_Dead"))) != null, 1200));
            Type bullet = typeof(Game1).Assembly.GetType("Outbreak_On_Uranus.bullet");
            // The bullet is built for player index 0 at the zombie's own position, so the next
            // update should count it as a hit.
            game.Get<IList>("Bullet").Add(Activator.CreateInstance(bullet, 0, GameDriver.Of<Vector2>(z, "Position"), new Vector2(1, 0), 10000f, 0));
            // Five frames is the whole allowance for the hit to register.
            Assert.True(game.Until(() => GameDriver.Of<bool>(z, "Is_Dying"), 5));
        }

        /// <summary>GAME OVER with this score, X once the counter has run down.</summary>
        static void GameOver(GameDriver game, int score1, int score2)
        {
            // Both scores are set before Lose, so the game-over screen and the highscore check see
            // exactly these values.
            game.Set("Score1", score1);
            game.Set("Score2", score2);
            game.Set("Lose", true);
            // X only counts once GameOver_Counter has run down to 0, so tapping earlier would be
            // missed; 200 frames bounds the wait.
            Assert.True(game.Until(() => game.Get<float>("GameOver_Counter") == 0f, 200));
            game.Tap(GameDriver.X);
        }

        static void Play(GameDriver game)
        {
            // Ten frames pass on the title before A is tapped, and the wait ends only once the
            // Play state has settled.
            game.Frames(10);
            game.Tap(GameDriver.A);
            Assert.True(game.Until(() => game.Settled("Play")));
        }

        [Fact]
        public void A_won_level_goes_on_by_X_to_the_next_level_with_its_music()
        {
            using (GameDriver game = new GameDriver(trial: false))
            {
                game.ToPlay();
                Assert.Equal("music_stage0", Music(game));
                // Win_Level is called directly instead of killing the boss; the level number stays
                // 0 until X is pressed.
                game.Call("Win_Level");
                game.Frames(30);
                Assert.True(game.Get<bool>("Win"));
                Assert.Equal(0, game.Get<int>("Level"));
                // X advances to level 1, clears Win and switches the music to the next stage's
                // cue.
                game.Tap(GameDriver.X);
                Assert.True(game.Until(() => game.Settled("Play")));
                Assert.Equal(1, game.Get<int>("Level"));
                Assert.False(game.Get<bool>("Win"));
                Assert.Equal("music_stage1", Music(game));
            }
        }

        [Fact]
        public void The_ninth_level_ends_with_the_slides_and_X_returns_to_the_title()
        {
            using (GameDriver game = new GameDriver(trial: false))
            {
                game.ToPlay();
                // Level 7 is the eighth level, so one win leads to index 8, the ninth and last,
                // which has its own final-stage music.
                game.Set("Level", 7);
                game.Call("Win_Level");
                game.Tap(GameDriver.X);
                Assert.True(game.Until(() => game.Settled("Play")));
                Assert.Equal(8, game.Get<int>("Level"));
                Assert.Equal("music_finalstage", Music(game));
                // Winning the last level sets End instead of advancing, and the Ending object then
                // steps through its slides.
                game.Call("Win_Level");
                game.Tap(GameDriver.X);
                Assert.True(game.Get<bool>("End"));
                object ending = game.Get<object>("Ending");
                // After 300 frames the slide shown is 1; reaching 9 can take up to 2500 frames.
                game.Frames(300);
                Assert.Equal(1, GameDriver.Of<int>(ending, "Slide"));
                Assert.True(game.Until(() => GameDriver.Of<int>(ending, "Slide") == 9, 2500));
                game.Frames(60);
                // After the last slide the state is still Play, so only the X tap returns to the
                // title.
                Assert.Equal("Play", game.State);
                game.Tap(GameDriver.X);
                Assert.True(game.Until(() => game.Settled("Title")));
            }
        }

        [Fact]
        public void Game_over_X_takes_a_new_highscore_name_and_saves_and_shows_the_table()
        {
            using (GameDriver game = new GameDriver())
            {
                game.ToPlay();
                GameOver(game, 500, 7);
                Assert.True(game.Until(() => game.Settled("Highscores")));
                // The new row's name is the system user name cut to 15 characters; for example, a
                // 20-character name keeps its first 15.
                Assert.Equal(Environment.UserName.Length > 15 ? Environment.UserName.Substring(0, 15) : Environment.UserName, Table(game)[0].Name);
                Assert.Equal(500, Table(game)[0].Score1);
                Assert.Equal(7, Table(game)[0].Score2);
                // The table is saved at once, and the save file holds the score as an XML element.
                Assert.Contains("<Score1>500</Score1>", File.ReadAllText(game.SaveFile));
                game.Tap(GameDriver.B);
                Assert.True(game.Until(() => game.Settled("Title")));
                // Leaving the table with B resets both scores to 0 for the next game.
                Assert.Equal(0, game.Get<int>("Score1"));
                Assert.Equal(0, game.Get<int>("Score2"));
            }
        }

        [Fact]
        public void Game_over_with_a_score_that_does_not_beat_the_last_row_goes_to_the_title()
        {
            using (GameDriver game = new GameDriver())
            {
                game.ToPlay();
                GameOver(game, 0, 0);
                // A score of 0 beats no row, so game over skips the name entry and every row keeps
                // its placeholder name.
                Assert.True(game.Until(() => game.Settled("Title")));
                Assert.All(Table(game), s => Assert.Equal("........", s.Name));
            }
        }

        [Fact]
        public void A_trial_ends_with_its_first_win_and_only_a_purchase_goes_on()
        {
            using (GameDriver game = new GameDriver())
            {
                // The try/finally sets Guide.SimulateTrialMode back to true even if an assertion
                // fails, because it is static and shared with every later test.
                try
                {
                    game.ToPlay();
                    game.Call("Win_Level");
                    game.Frames(2);
                    // In trial mode the first win sets Unlock_Game instead of offering the next
                    // level.
                    Assert.True(game.Get<bool>("Unlock_Game"));
                    game.Tap(GameDriver.X);
                    game.Frames(60);
                    // X does nothing here: while locked, the game stays in Play on level 0.
                    Assert.True(game.Settled("Play") && game.Get<int>("Level") == 0 && game.Get<bool>("Unlock_Game"));
                    // A opens a message box for player 1, which AnswerBox dismisses so play can go
                    // on.
                    game.Tap(GameDriver.A);
                    Assert.Equal("MESSAGE FOR PLAYER 1", GameDriver.Of<string>(game.Get<object>("Error"), "Title"));
                    game.AnswerBox("MESSAGE FOR PLAYER 1", 0, 1);
                    // Back asks to quit; answering 0, rather than the 1 used in the pause test,
                    // keeps the game running, still locked and unpaused.
                    game.Tap(GameDriver.Back);
                    Assert.Equal("QUIT GAME?", GameDriver.Of<string>(game.Get<object>("Error"), "Text"));
                    game.AnswerBox("WARNING", 0, 2);
                    game.Frames(60);
                    Assert.True(game.Get<bool>("Unlock_Game"));
                    Assert.False(game.Get<bool>("Pause"));
                    // Turning trial simulation off acts as a purchase: one frame later the lock is
                    // gone, and X then leads on to level 1.
                    Guide.SimulateTrialMode = false;
                    game.Frames(1);
                    Assert.False(game.Get<bool>("Unlock_Game"));
                    game.Tap(GameDriver.X);
                    Assert.True(game.Until(() => game.Settled("Play")));
                    Assert.Equal(1, game.Get<int>("Level"));
                }
                finally { Guide.SimulateTrialMode = true; }
            }
        }

        [Fact]
        public void Kills_raise_SCORE_and_CHAIN_a_hurt_breaks_the_chain_and_a_new_game_starts_at_0()
        {
            using (GameDriver game = new GameDriver())
            {
                game.ToPlay();
                // Each kill adds one to Score1 and one to the chain in Score2, so two kills give 2
                // and 2.
                Kill(game);
                Kill(game);
                Assert.Equal(2, game.Get<int>("Score1"));
                Assert.Equal(2, game.Get<int>("Score2"));
                // A hurt with all-zero arguments is enough to break the chain.
                game.Call("Hero_Damage", 0, 0, 0, false);
                // The third kill raises Score1 to 3 but leaves Score2 at 2, so the broken chain
                // does not lower Score2.
                Kill(game);
                Assert.Equal(3, game.Get<int>("Score1"));
                Assert.Equal(2, game.Get<int>("Score2"));
                GameOver(game, 3, 2);
                Assert.True(game.Until(() => game.Settled("Highscores")));
                game.Tap(GameDriver.B);
                Assert.True(game.Until(() => game.Settled("Title")));
                // A new game started from the title counts from 0, so one kill gives 1 and 1.
                Play(game);
                Kill(game);
                Assert.Equal(1, game.Get<int>("Score1"));
                Assert.Equal(1, game.Get<int>("Score2"));
            }
        }

        [Fact]
        public void A_new_highscore_is_sorted_in_and_a_tie_with_the_last_row_is_not()
        {
            using (GameDriver game = new GameDriver())
            {
                game.ToPlay();
                // Fills the ten rows with 100, 90 ... 10 and sets Score2 to the row index, so each
                // row can be told apart.
                for (int i = 0; i < 10; i++) { Table(game)[i].Score1 = 100 - 10 * i; Table(game)[i].Score2 = i; }
                GameOver(game, 55, 42);
                Assert.True(game.Until(() => game.Settled("Highscores")));
                // 55 goes in between 60 and 50 at index 5. The rows below it move down one, and
                // the old last row, 10, drops off.
                Assert.Equal(new[] { 100, 90, 80, 70, 60, 55, 50, 40, 30, 20 }, Table(game).Select(s => s.Score1));
                Assert.Equal(42, Table(game)[5].Score2);
                game.Tap(GameDriver.B);
                Assert.True(game.Until(() => game.Settled("Title")));
                Play(game);
                // 20 only ties the new last row, which is not enough: the table is unchanged and
                // game over goes straight to the title.
                GameOver(game, 20, 1);
                Assert.True(game.Until(() => game.Settled("Title")));
                Assert.Equal(new[] { 100, 90, 80, 70, 60, 55, 50, 40, 30, 20 }, Table(game).Select(s => s.Score1));
            }
        }
    }
}
