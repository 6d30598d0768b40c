/*
 * Drives the game frame by frame through GameDriver to check how the highscore table moves between
 * the save file and the running game. Read deserializes the file on disk with XmlSerializer, so
 * the assertions check what was actually written, while Row and Of read the in-memory table by
 * member name. The tests cover a fresh folder getting a default table, a table already on disk
 * being loaded, and a corrupted file raising the load error. They also cover an entered score that
 * is saved and then read back by a second game on the same folder, and a guide box that pauses
 * play.
 */
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace Outbreak_On_Uranus.Tests
{
    /// <summary>Profile, storage and the highscore file.</summary>
    public class SaveDataTests
    {
        /// <summary>
        /// Deserializes the whole file as SaveGameData; a truncated or malformed file makes
        /// Deserialize throw instead of returning a partial table.
        /// </summary>
        static Game1.SaveGameData Read(string file)
        {
            using (FileStream stream = File.OpenRead(file)) return (Game1.SaveGameData)new XmlSerializer(typeof(Game1.SaveGameData)).Deserialize(stream);
        }

        /// <summary>
        /// Takes the "Score" array from the game's "Highscore" object and returns one entry as
        /// object, so callers cast it to score; row is zero-based, so 3 is fourth place.
        /// </summary>
        static object Row(GameDriver game, int row)
        {
            return GameDriver.Of<score[]>(game.Get<object>("Highscore"), "Score")[row];
        }

        [Fact]
        public void A_fresh_folder_gets_a_default_table_saved()
        {
            using (GameDriver game = new GameDriver())
            {
                // Reaching the menu signs the profile in, and by then the default table must
                // already exist in SaveFile, or Read fails.
                game.ToMenu();
                Assert.True(game.Get<bool>("Signed_In"));
                Game1.SaveGameData data = Read(game.SaveFile);
                // Every default entry is expected to carry the placeholder name and a zero score.
                Assert.All(data.Scores, s => Assert.Equal("........", s.Name));
                Assert.All(data.Scores, s => Assert.Equal(0, s.Score1));
            }
        }

        [Fact]
        public void A_table_on_disk_is_read_into_the_game()
        {
            string folder = Directory.CreateTempSubdirectory("outbreak").FullName;
            Game1.SaveGameData data = new Game1.SaveGameData();
            // Indexing up to 9 relies on a new SaveGameData already holding ten slots; row i gets
            // Score1 = 100 - i, so row 3 is "P3" with 97.
            for (int i = 0; i < 10; i++) data.Scores[i] = new score { Name = "P" + i, Score1 = 100 - i, Score2 = i };
            Directory.CreateDirectory(Path.Combine(folder, "Game_Save"));
            // The path mirrors where the game reads from: folder/Game_Save/Game_Save.sav.
            using (FileStream stream = File.Create(Path.Combine(folder, "Game_Save", "Game_Save.sav"))) new XmlSerializer(typeof(Game1.SaveGameData)).Serialize(stream, data);

            using (GameDriver game = new GameDriver(saveFolder: folder))
            {
                game.ToMenu();
                Assert.Equal("P3", ((score)Row(game, 3)).Name);
                Assert.Equal(97, ((score)Row(game, 3)).Score1);
                // Display holds each row's Score1 as text, so row 3 shows "97".
                Assert.Equal("97", GameDriver.Of<string[]>(game.Get<object>("Highscore"), "Display")[3]);
            }
        }

        [Fact]
        public void A_corrupted_file_gives_the_load_error_and_press_start_again()
        {
            string folder = Directory.CreateTempSubdirectory("outbreak").FullName;
            Directory.CreateDirectory(Path.Combine(folder, "Game_Save"));
            // An unclosed XML fragment, so deserializing fails partway.
            File.WriteAllText(Path.Combine(folder, "Game_Save", "Game_Save.sav"), "<SaveGameData><Scores>");

            using (GameDriver game = new GameDriver(saveFolder: folder))
            {
                game.ToTitle();
                game.Tap(GameDriver.Start);
                // The load happens after Start is pressed, and its failure must show as a guide
                // message box within the limit.
                Assert.True(game.Until(() => Guide.IsVisible, 200));
                Assert.Equal("FILE LOAD ERROR", GameDriver.Of<string>(game.Get<object>("Error"), "Title"));
                // Press_Start is still set, so the failed load has not moved the game past press
                // start.
                Assert.True(game.Get<bool>("Press_Start"));
                game.AnswerBox("FILE LOAD ERROR", 0, 1);
                game.Frames(5);
                Assert.False(GameDriver.Of<bool>(game.Get<object>("Error"), "Show"));
                Assert.Equal("Title", game.State);
            }
        }

        [Fact]
        public void An_entered_score_is_saved_shown_and_read_back_after_a_restart()
        {
            string folder;
            using (GameDriver game = new GameDriver())
            {
                folder = game.SaveFolder;
                game.ToMenu();
                game.Set("Score1", 500);
                game.Set("Score2", 7);
                // Name entry is called each step until it starts a fade to 255, the point where it
                // has accepted the score and asked for a save.
                Assert.True(game.Until(() => { game.Call("Highscores_Name_Entry"); return game.Get<int>("FadeTarget") == 255; }, 100));
                Assert.True(game.Get<int>("SaveGameRequested") > 0);
                Assert.True(game.Until(() => game.Settled("Highscores")));
                Assert.Equal("500", GameDriver.Of<string[]>(game.Get<object>("Highscore"), "Display")[0]);
                // The score has to reach both the on-screen text and the file on disk.
                Assert.Equal(500, Read(game.SaveFile).Scores[0].Score1);
                game.Tap(GameDriver.B);
                Assert.True(game.Until(() => game.Settled("Title")));
            }
            // A second driver on the same folder acts as a restart, so row 0 can only come from
            // the saved file.
            using (GameDriver game = new GameDriver(saveFolder: folder))
            {
                game.ToMenu();
                Assert.Equal(System.Environment.UserName, ((score)Row(game, 0)).Name);
                Assert.Equal(7, ((score)Row(game, 0)).Score2);
            }
        }

        [Fact]
        public void A_guide_box_in_play_pauses_the_game_until_it_closes()
        {
            using (GameDriver game = new GameDriver())
            {
                game.ToPlay();
                // In play, Back opens a "WARNING" box; after two frames both Pause and
                // Guide_Paused must be set, and answering it clears Pause and leaves the state in
                // Play.
                game.Tap(GameDriver.Back);
                Assert.True(game.Until(() => Guide.IsVisible, 100));
                game.Frames(2);
                Assert.True(game.Get<bool>("Pause"));
                Assert.True(game.Get<bool>("Guide_Paused"));
                game.AnswerBox("WARNING", 0, 2);
                game.Frames(3);
                Assert.False(game.Get<bool>("Pause"));
                Assert.Equal("Play", game.State);
            }
        }
    }
}
