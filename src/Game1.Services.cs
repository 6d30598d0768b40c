/*
 * Tracks the high-score table, screen fades, pausing, system message boxes, profile sign-in and
 * saving the table to a storage device, plus two small data classes. Most methods are polled on
 * repeated calls: one call starts a Guide prompt (keyboard, message box, storage selector) and
 * later calls check its IAsyncResult until it completes, then act on the answer. The Highscore,
 * Error, Fade/FadeTarget, SaveGameRequested, StorageDeviceSelected and DataLoaded fields carry the
 * progress between calls. Check_Profile drives loading through LoadData, Error_Show resets the
 * load flags after storage warnings, and a SaveGameRequested value of 30 holds FadeScreen back.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace Outbreak_On_Uranus
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The XML form of the saved high-score table, written by SaveData and read back by
        /// LoadData through XmlSerializer.
        /// </summary>
        [Serializable]
        public class SaveGameData
        {
            /// <summary>
            /// Load_Set and Save_Set index this array with Highscore.Score.Length, so it needs at
            /// least as many entries as the in-memory table.
            /// </summary>
            public score[] Scores = new score[10];
        }

        #region main

        /// <summary>
        /// Called repeatedly once a game ends. On a call with no prompt open, New is cleared and a
        /// score above the lowest slot sets Entered and New, which opens the keyboard prompt in the
        /// same call. Once a name comes back, the table is updated and Keyboard_Result cleared. On
        /// the next call New is false while Entered is still true, which clears Entered, sets
        /// SaveGameRequested and fades to the high-score screen. A game that makes no high score
        /// falls straight through and fades to the title.
        /// </summary>
        private void Highscores_Name_Entry()
        {
            //IF NEW HIGHSCORE, GET USER INPUT:
            if (Highscore.Keyboard_Result == null)
            {
                // New is reset on every call with no prompt pending, so it stays true only while a
                // prompt is open or about to be opened.
                Highscore.New = false;

                //IF GAME OVER, IS THIS A HIGHSCORE:
                if ((!Highscore.Entered) && Score1 > Highscore.Score[Highscore.Score.Length - 1].Score1)
                {
                    Highscore.Entered = true;
                    Highscore.New = true;
                }
            }

            if ((!Highscore.New) && Highscore.Entered)
            {
                Highscore.Entered = false;
                // A nonzero SaveGameRequested holds FadeScreen back, and the value 30 is tested
                // below to pick the high-score screen over the title.
                SaveGameRequested = 30; 
            }

            if (Highscore.New)
            {
                if (Highscore.Keyboard_Result == null)
                {
                    try
                    {
                        // The default name is the gamertag of the profile signed in on the primary
                        // pad, or "Player " followed by the pad number when no profile is signed
                        // in there.
                        if(Gamer.SignedInGamers [(PlayerIndex)Primary_Pad] == null)
                            Highscore.Keyboard_Result = Guide.BeginShowKeyboardInput((PlayerIndex)Primary_Pad, "NEW HIGHSCORE!", "Enter Name", "Player " + Primary_Pad, null, null);                        
                        else
                            Highscore.Keyboard_Result = Guide.BeginShowKeyboardInput((PlayerIndex)Primary_Pad, "NEW HIGHSCORE!", "Enter Name", Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag, null, null);
                    }
                    catch
                    {
                        // New stays true and Keyboard_Result stays null, so the next call clears
                        // New, runs the qualifying test again and retries the prompt.
                        Highscore.Entered = false;
                    }
                }
                else
                {
                    if (Highscore.Keyboard_Result.IsCompleted)
                    {
                        // A null result means the prompt was dismissed without text, and the same
                        // default name used to open it is put in its place.
                        string result = Guide.EndShowKeyboardInput(Highscore.Keyboard_Result);

                        if(result == null)
                        {
                            if(Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] == null)
                                result = "Player " + Primary_Pad;
                            else
                                result = Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag;
                        }

                        // Names are cut to their first 15 characters, so a 20-character name loses
                        // its last 5.
                        if(result.Length > 15)
                            result = result.Remove(15, result.Length-15);

                        // The new entry overwrites the lowest slot and the whole table is then
                        // re-sorted.
                        if (Score1 > Highscore.Score[Highscore.Score.Length - 1].Score1)
                        {
                            Highscore.Score[Highscore.Score.Length - 1].Name = result;
                            Highscore.Score[Highscore.Score.Length - 1].Score1 = Score1;
                            Highscore.Score[Highscore.Score.Length - 1].Score2 = Score2;
                            
                            // The entries are copied to a list, sorted descending by Score1 (s2
                            // compared with s1), and copied back. For example 900, 500, 100 with
                            // 700 replacing the 100 becomes 900, 700, 500. List.Sort is not
                            // stable, so equal scores may swap places.
                            List<score> scoremenu = new List<score>();

                            for (int i = 0; i < Highscore.Score.Length; i++)
                                scoremenu.Add(Highscore.Score[i]);

                            scoremenu.Sort(delegate(score s1, score s2)
                            {
                                return s2.Score1.CompareTo(s1.Score1);
                            });

                            for(int i = 0; i < Highscore.Score.Length; i++)
                                Highscore.Score[i] = scoremenu[i];
                        }

                        // Clearing the result sends the next call through the reset path at the
                        // top, which finishes the entry.
                        Highscore.Keyboard_Result = null;
                    }
                }
            }

            //COMPLETE:
            if ((!Highscore.New) || SaveGameRequested == 30)
            {
                // FadeTo only records the target; FadeScreen performs the change. While a prompt
                // is still open and no save is pending, neither branch runs.
                if (SaveGameRequested == 30)
                    FadeTo(state.Highscores);
                else
                    FadeTo(state.Title);
            }
        }               
        
        #region draw
        /// <summary>
        /// Draws four menu rows, each a button icon centred at x 500 with its label starting 30
        /// pixels to the right, from y 510 down in steps of 40. In trial mode the second label
        /// notes the full-game limit, and an unlock prompt is added at the bottom right.
        /// spriteBatch has to be between Begin and End when this runs.
        /// </summary>
        private void Draw_Main_Menu_Short()
        {
            int x = 500,
                offset_x = x + 30,
                offset_y = 40,
                y = 510;

            spriteBatch.Draw(image_control_a, new Vector2(x, y), null, Color.White, 0.0f, new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1f, SpriteEffects.None, 0f);
            // An origin at half the height of "0" centres the text vertically on the row's y,
            // level with the centred icon.
            spriteBatch.DrawString(Font, "Play", new Vector2(offset_x, y), Text_Color, 0.0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0);

            spriteBatch.Draw(image_control_x, new Vector2(x, y + offset_y), null, Color.White, 0.0f, new Vector2(image_control_x.Width / 2, image_control_x.Height / 2), 1f, SpriteEffects.None, 0f);
            if(!Guide.IsTrialMode) spriteBatch.DrawString(Font, "Player 2 Join", new Vector2(offset_x, y + offset_y), Text_Color, 0.0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0);
            else spriteBatch.DrawString(Font, "Player 2 Join (Full Game Only)", new Vector2(offset_x, y + offset_y), Text_Color, 0.0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0);

            spriteBatch.Draw(image_control_y, new Vector2(x, y + offset_y * 2), null, Color.White, 0.0f, new Vector2(image_control_y.Width / 2, image_control_y.Height / 2), 1f, SpriteEffects.None, 0f);
            spriteBatch.DrawString(Font, "Bright Harbor Studio", new Vector2(offset_x, y + offset_y * 2), Text_Color, 0.0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0);

            if (Guide.IsTrialMode)
            {
                spriteBatch.Draw(image_control_b, new Vector2(x, y + offset_y * 3), null, Color.White, 0.0f, new Vector2(image_control_b.Width / 2, image_control_b.Height / 2), 1f, SpriteEffects.None, 0f);
                if(Music_Is_On) spriteBatch.DrawString(Font, "Music (on)", new Vector2(offset_x, y + offset_y * 3), Text_Color, 0.0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0);
                else spriteBatch.DrawString(Font, "Music (off)", new Vector2(offset_x, y + offset_y * 3), Text_Color, 0.0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0);

                // The icon's right edge lands on x 1152, and the label below ends 5 pixels left of
                // the icon because its x subtracts the icon width, the gap and the measured text
                // width.
                spriteBatch.Draw(image_control_lb, new Vector2(1152 - image_control_lb.Width / 2, 648 - image_control_back.Height / 2), null, Color.White, 0.0f, new Vector2(image_control_lb.Width / 2, image_control_lb.Height / 2), 1f, SpriteEffects.None, 0f);
                spriteBatch.DrawString(Font, "Unlock Full Game", new Vector2(1152 - image_control_lb.Width - 5 - Font.MeasureString("Unlock Full Game").X, 648 - image_control_back.Height / 2), Text_Color, 0.0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0);
            }
            else
            {
                spriteBatch.Draw(image_control_b, new Vector2(x, y + offset_y * 3), null, Color.White, 0.0f, new Vector2(image_control_b.Width / 2, image_control_b.Height / 2), 1f, SpriteEffects.None, 0f);
                if (Music_Is_On) spriteBatch.DrawString(Font, "Music (on)", new Vector2(offset_x, y + offset_y * 3), Text_Color, 0.0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0);
                else spriteBatch.DrawString(Font, "Music (off)", new Vector2(offset_x, y + offset_y * 3), Text_Color, 0.0f, new Vector2(0, Font.MeasureString("0").Y / 2), 1f, SpriteEffects.None, 0);
            }
        }
        #endregion draw

        /// <summary>
        /// Only sets the goal; FadeScreen moves Fade up to 255 in steps of 15 (17 steps from 0),
        /// switches State when it is fully faded, then fades back down to 0.
        /// </summary>
        private void FadeTo(state next_state)
        {
            TargetState = next_state;
            FadeTarget = 255;
        }

        /// <summary>
        /// Does nothing at all while SaveGameRequested is nonzero, so a pending save freezes both
        /// the fade and the state change.
        /// </summary>
        private void FadeScreen()
        {
            if (SaveGameRequested == 0)
            {
                if (Fade < FadeTarget)
                {
                    Fade += 15;

                    if (Fade >= FadeTarget)
                    {
                        Fade = FadeTarget;
                        // The state change happens at full fade so it is hidden. Only these four
                        // states get an init call; any other target state is switched to without
                        // one.
                        State = TargetState;

                        if (State == state.MIROVIA) MIROVIA_Init();
                        if (State == state.Title) Init_Title();
                        if (State == state.Play) Init_Level();
                        if (State == state.Highscores) Highscores_Init();

                        // Turning the target to 0 makes the test below pass on this same call, so
                        // the fade-out begins at once (255 down to 240).
                        FadeTarget = 0;
                    }
                }

                // When idle at 0 with a target of 0 this also runs, and the clamp puts Fade
                // straight back to 0.
                if (Fade >= FadeTarget)
                {
                    Fade -= 15;

                    if (Fade <= FadeTarget)
                        Fade = FadeTarget;                
                }
            }
        }

        #region unpause
        /// <summary>
        /// Player2 is -1 when there is no second player, so only player one's flamer cue is touched
        /// then.
        /// </summary>
        private void Pause_Game()
        {
            if (Music.IsPlaying) Music.Pause();

            if (Zombie[Player1].Flamer.IsPlaying) Zombie[Player1].Flamer.Pause();
            if (Player2 != -1 && Zombie[Player2].Flamer.IsPlaying) Zombie[Player2].Flamer.Pause();            
            
            Pause = true;
        }

        /// <summary>
        /// Resumes only when save data is unused, or when the storage device is present and
        /// connected and the primary pad is still signed in as Primary_Player_Name. Otherwise the
        /// game stays paused, so a removed device or a changed profile keeps it paused.
        /// </summary>
        private void UnPause_Game()
        {
            if ((!Uses_Data) || ((storagedevice != null) && (storagedevice.IsConnected) && (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] != null) && (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag == Primary_Player_Name)))
            {
                if (Music.IsPaused) Music.Resume();

                Zombie[Player1].Flamer.Resume();
                if (Player2 != -1)  Zombie[Player2].Flamer.Resume();

                Pause = false;
                Guide_Paused = false;

                video_player.Stop();                
            }            
        }
        #endregion unpause

        /************************
         *  ERROR:
         ************************/
        #region error

        /// <summary>
        /// DISPLAY MESSAGE TO USER:
        /// </summary>
        private void Error_Call(PlayerIndex player, string title, string text, List<string> buttons, MessageBoxIcon alert)
        {
            // Only records the message; Error_Show opens it on later calls. Show marks a message
            // as active and Requested means the box still has to be opened.
            Error.Player = player;

            Error.Show = true;
            Error.Requested = true;

            Error.Title = title;
            Error.Text = text;
            Error.Buttons = buttons;
            Error.Alert = alert;
        }

        /// <summary>
        /// Opens the recorded box once the Guide is not visible. Requested is cleared only after a
        /// successful open, so a failed open is retried on the next call. When the box completes,
        /// its title decides the follow-up, and Show is cleared so a new message can be recorded.
        /// </summary>
        private void Error_Show()
        {
            if (Error.Show)
            {
                if (!Guide.IsVisible && Error.Requested)
                {
                    try
                    {
                        Error.Result = Guide.BeginShowMessageBox(Error.Player,
                                                                Error.Title,
                                                                Error.Text,
                                                                Error.Buttons,
                                                                0,
                                                                MessageBoxIcon.Alert,
                                                                null,
                                                                null);

                        Error.Requested = false;
                    }
                    catch
                    {

                    }
                }

                // The result is read only after a box has actually been opened, which is when
                // Requested turns false.
                if (!Error.Requested && Error.Result.IsCompleted)
                {
                    int? choice = null;

                    if (Error.Title == "WARNING")
                    {
                        choice = Guide.EndShowMessageBox(Error.Result);

                        if (choice != null)
                        {
                            // The choice is the index into the Buttons list, so 1 is the second
                            // button given to Error_Call.
                            if (choice == 1)
                            {
                                video_player.Stop();

                                for (int i = 0; i < Zombie.Count; i++)
                                {
                                    Zombie[i].Voice.Stop(AudioStopOptions.Immediate);
                                    // A stopped Cue cannot be played again, so each zombie gets
                                    // fresh Voice and Flamer cues from the sound bank before
                                    // returning to the title.
                                    Zombie[i].Voice = MySoundBank.GetCue("click");

                                    Zombie[i].Flamer.Stop(AudioStopOptions.Immediate);
                                    Zombie[i].Flamer = MySoundBank.GetCue("flamer");
                                }

                                FadeTo(state.Title);
                            }
                        }
                    }
                    else if (Error.Title == "Select Storage Device" || Error.Title == "Memory Unit Removed")
                    {
                        // Clearing both flags makes Check_Profile call LoadData again, which
                        // reopens the storage selector. After a removal No_Load also makes that
                        // load skip reading the file, so the scores in memory are kept.
                        if (Error.Title == "Memory Unit Removed") Error.No_Load = true;

                        DataLoaded = false;
                        StorageDeviceSelected = false;
                    }
                    else
                    {
                        Guide.EndShowMessageBox(Error.Result);
                    }

                    Error.Show = false;
                }
            }
        }
        #endregion error

        #region save_data
        #region load
        /// <summary>
        /// Called from Check_Profile on each pass until DataLoaded is set. The first call opens the
        /// storage selector. A later call, once it completes, opens the container and either
        /// creates the save file with a blank table or reads the table from it. Every failure
        /// resets the table and the sign-in flags, sends the player back to the press-start screen
        /// and records an error box.
        /// </summary>
        private void LoadData(SaveGameData data)
        {
            if (!Guide.IsVisible)
            {
                if (!StorageDeviceSelected)
                {
                    try
                    {
                        iasyncresult = Guide.BeginShowStorageDeviceSelector((PlayerIndex)Primary_Pad, null, null);

                        // At this point StorageDeviceSelected only means the selector has been
                        // opened, not that a device was chosen.
                        StorageDeviceSelected = true;
                    }
                    catch
                    {
                        Signed_In = false;
                        DataLoaded = false;
                        StorageDeviceSelected = false;

                        Press_Start = true;
                    }
                }
                
                if(StorageDeviceSelected)
                {
                    if (iasyncresult.IsCompleted)
                    {
                        // The device is null when the player cancels the selector, and then
                        // nothing is loaded.
                        storagedevice = Guide.EndShowStorageDeviceSelector(iasyncresult);

                        if (storagedevice != null)
                        {
                            if (storagedevice.IsConnected)
                            {
                                if (!Error.No_Load)
                                {
                                    try
                                    {
                                        container = storagedevice.OpenContainer(File_Name);
                                    }
                                    catch
                                    {
                                        Create_Set();

                                        Signed_In = false;
                                        DataLoaded = false;
                                        StorageDeviceSelected = false;

                                        Press_Start = true;

                                        Error_Call((PlayerIndex)Primary_Pad, "FILE LOAD ERROR", "The SAVE file may have become corrupted.  Restarting the game may correct this.  If that fails, use the Dashboard to remove the file named '" + File_Name + "' from the Storage Device.", new List<string>() { "Ok" }, MessageBoxIcon.Warning);
                                    }

                                    // StorageDeviceSelected is false here only when opening the
                                    // container failed, in which case the file work is skipped.
                                    if(StorageDeviceSelected)
                                    {
                                        string filename = Path.Combine(container.Path, File_Name + ".sav");

                                        if (!File.Exists(filename))
                                        {
                                            // A missing file is created empty and the table filled
                                            // with placeholders. SaveGameRequested is set to 30,
                                            // the same value set after a new high score.
                                            filestream = File.Open(filename, FileMode.CreateNew);                     
                                            Create_Set();

                                            SaveGameRequested = 30;
                                        }
                                        else
                                        {
                                            try
                                            {
                                                filestream = File.Open(filename, FileMode.Open);

                                                XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
                                                // Malformed XML or an unreadable file throws here
                                                // and lands in the catch below.
                                                savegamedata = (SaveGameData)serializer.Deserialize(filestream);

                                                // Load_Set indexes the loaded array by the table
                                                // length, so a file holding fewer entries also
                                                // throws and is handled by the same catch.
                                                Load_Set();
                                            }
                                            catch
                                            {
                                                Create_Set();

                                                Signed_In = false;
                                                DataLoaded = false;
                                                StorageDeviceSelected = false;

                                                Press_Start = true;

                                                Error_Call((PlayerIndex)Primary_Pad, "FILE LOAD ERROR", "The SAVE file may have become corrupted.  Restarting the game may correct this.  If that fails, use the Dashboard to remove the file named '" + File_Name + "' from the Storage Device.", new List<string>() { "Ok" }, MessageBoxIcon.Warning);
                                            }
                                        }

                                        filestream.Close();
                                        container.Dispose();
                                    }
                                }
                                // No_Load lasts for one pass only and is cleared after any pass
                                // with a connected device.
                                Error.No_Load = false;
                            }
                        }

                        // A cancelled selector or a disconnected device still marks the data as
                        // loaded; Check_Profile then finds the null or disconnected device and
                        // records the matching warning.
                        if(StorageDeviceSelected)
                            DataLoaded = true;
                    }
                }                
            }
        }
        #endregion load

        /// <summary>
        /// Writes the table only when the primary pad has a profile signed in, the selector started
        /// by LoadData has completed and the chosen device is connected. FileMode.Create replaces
        /// any earlier file. Save_Set copies the table into savegamedata just before it is
        /// serialized, and any exception is swallowed, so a failed save leaves no message.
        /// </summary>
        private void SaveData()
        {
            if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] != null)
            {
                if (iasyncresult.IsCompleted)
                {
                    if (storagedevice != null)
                    {
                        if (storagedevice.IsConnected)
                        {
                            StorageContainer save_container = null;
                            try
                            {
                                save_container = storagedevice.OpenContainer(File_Name);

                                string filename = Path.Combine(save_container.Path, File_Name + ".sav");                

                                filestream = File.Open(filename, FileMode.Create);
                                XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));

                                Save_Set();
                                serializer.Serialize(filestream, savegamedata);
                            }
                            catch { }    
                            // A failed write still closes the file and the container, so later
                            // saves can open them again.
                            finally
                            {
                                if (filestream != null) filestream.Close();
                                if (save_container != null) save_container.Dispose();
                            }
                        }
                    }
                }
            }            
        }
        #endregion save_data

        /// <summary>
        /// Fills every slot with a dotted placeholder name and zero scores; used for a new save
        /// file and after a failed load.
        /// </summary>
        private void Create_Set()
        {
            for (int i = 0; i < Highscore.Score.Length; i++)
            {
                Highscore.Score[i].Name = "........";
                Highscore.Score[i].Score1 = 0;
                Highscore.Score[i].Score2 = 0;                
            }
        }

        /// <summary>
        /// Copies each loaded entry into the table field by field, then rebuilds the display
        /// strings and scales so the screen matches the loaded data.
        /// </summary>
        private void Load_Set()
        {
            for (int i = 0; i < Highscore.Score.Length; i++)
            {
                Highscore.Score[i].Name = savegamedata.Scores[i].Name;
                Highscore.Score[i].Score1 = savegamedata.Scores[i].Score1;
                Highscore.Score[i].Score2 = savegamedata.Scores[i].Score2;
            }

            Highscores_Init();
        }

        /// <summary>
        /// Fills the SCORE column from Score1 and sizes each name to the NAME column: 0.75, as the
        /// other columns, or smaller so that a long name still ends at x 540 without passing the
        /// left margin at x 128.
        /// </summary>
        private void Highscores_Init()
        {
            for (int a = 0; a < Highscore.Score.Length; a++)
            {
                Highscore.Display[a] = Highscore.Score[a].Score1.ToString();
                // A name measuring 824 wide gets 412 / 824 = 0.5, while one measuring 400 gives
                // about 1.03 and is capped at 0.75. An empty name measures 0, and the float
                // division gives infinity, which Min also turns into 0.75.
                Highscore.Scale[a] = Math.Min(0.75f, 412f / Font.MeasureString(Highscore.Score[a].Name).X);
            }
        }

        /// <summary>
        /// The reverse of Load_Set: copies the table into savegamedata field by field so SaveData
        /// can serialize it.
        /// </summary>
        private void Save_Set()
        {
            for (int i = 0; i < Highscore.Score.Length; i++)
            {
                savegamedata.Scores[i].Name = Highscore.Score[i].Name;
                savegamedata.Scores[i].Score1 = Highscore.Score[i].Score1;
                savegamedata.Scores[i].Score2 = Highscore.Score[i].Score2;
            }
        }
    
        /// <summary>
        /// Polled while save data is in use, once past the null and splash states and off the
        /// press-start screen. A missing profile, a changed gamertag or a guest profile leads to a
        /// warning box first (Warned set). If the problem is still there on a later call, the
        /// sign-in pane opens and Warned is cleared, so warnings and sign-in alternate. With a
        /// valid profile, the first pass records it, later passes load data through LoadData, and
        /// once loaded the storage device is checked.
        /// </summary>
        private void Check_Profile()
        {
            if (Uses_Data)
            {
                if (!Press_Start && State != state.Null && State != state.Splash)
                {
                    // Before Signed_In is set, only a missing profile counts as a problem.
                    // Afterwards a different gamertag or a profile marked as guest also counts.
                    if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] == null || (Signed_In && (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag != Primary_Player_Name || Is_Guest)))
                    {
                        if (!Error.Warned)
                        {
                            Error.Warned = true;

                            if (Signed_In)
                            {
                                if (Is_Guest)
                                {
                                    if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].IsGuest)
                                    {
                                        Error_Call((PlayerIndex)Primary_Pad, "Sign In", "GUEST Profiles are NOT supported in this game.  Please Sign In to a LOCAL Profile.  You can create a new LOCAL profile by pressing [Y] at the Sign In screen.", new List<string>() { "Ok" }, MessageBoxIcon.Warning);
                                    }
                                    else
                                    {
                                        // The player has switched from a guest to a regular
                                        // profile, which becomes the expected profile, and the
                                        // warning is reset.
                                        Is_Guest = false;
                                        Primary_Player_Name = Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag;
                                        Error.Warned = false;
                                    }
                                }
                                else
                                {
                                    Error_Call((PlayerIndex)Primary_Pad, "Sign In", "You must Sign In to the Profile '" + Primary_Player_Name + "' to continue", new List<string>() { "Ok" }, MessageBoxIcon.Warning);
                                }
                            }
                            else
                            {
                                Error_Call((PlayerIndex)Primary_Pad, "Sign In", "You must Sign In to continue.  You can create a new profile by pressing [Y] at the Sign In screen.", new List<string>() { "Ok" }, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            try
                            {
                                Error.Warned = false;
                                // Exceptions from opening the pane are ignored; Warned is already
                                // cleared, so the next call starts with a warning again.
                                Guide.ShowSignIn(1, false);
                                // Press_Start true on the title screen also halts these checks,
                                // since they only run while it is false.
                                if (State == state.Title) Press_Start = true;
                            }
                            catch
                            {

                            }
                        }
                    }
                    else
                    {
                        if (!Signed_In)
                        {
                            Signed_In = true;
                            // Is_Guest is set here but never cleared in this branch, so a guest
                            // profile keeps failing the check above until a regular profile
                            // replaces it.
                            if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].IsGuest) Is_Guest = true;
                            Primary_Player_Name = Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Gamertag;           
                        }
                        else
                        {
                            if (!DataLoaded)
                                LoadData(savegamedata);
                            else
                            {
                                if (storagedevice == null)
                                {
                                    // Error_Show reacts to this title by clearing DataLoaded and
                                    // StorageDeviceSelected, which makes the next pass reopen the
                                    // selector.
                                    Error_Call((PlayerIndex)Primary_Pad, "Select Storage Device", "You must select a Storage Device to continue.", new List<string>() { "Ok" }, MessageBoxIcon.Warning);
                                    if (State == state.Title) Press_Start = true;
                                }
                                else if (!storagedevice.IsConnected)
                                {
                                    Error_Call((PlayerIndex)Primary_Pad, "Memory Unit Removed", "The Memory Unit was removed.  You must select a Storage Device to continue.  Please replace the Memory Unit or the Hard Drive will automatically be selected as the new Storage Device.", new List<string>() { "Ok" }, MessageBoxIcon.Warning);
                                    if (State == state.Title) Press_Start = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs its body once, on the first call after the game stops being in trial mode.
        /// I_Bought_The_Game then blocks repeats, and the flamer cues are resumed.
        /// </summary>
        private void Check_Trial_Mode()
        {
            if (!Guide.IsTrialMode && !I_Bought_The_Game)
            {
                Unlock_Game = false;

                //RESUME SOUNDS:                
                Zombie[Player1].Flamer.Resume();
                if (Player2 != -1) Zombie[Player2].Flamer.Resume();

                I_Bought_The_Game = true;
            }
        }
        #endregion main
    }

    /// <summary>
    /// Holds the ten-entry table kept highest first, with per-slot Display text and Scale filled by
    /// Highscores_Init. New, Entered and Keyboard_Result carry Highscores_Name_Entry's progress
    /// between calls.
    /// </summary>
    internal class highscore
    {
        public highscore(bool active)
        {
            Active = active;
        }

        public bool Active;

        public string[] Display = new string[10];
        public float[] Scale = new float[10];

        /// <summary>
        /// The last slot is always the lowest score, because Highscores_Name_Entry re-sorts after
        /// every insertion.
        /// </summary>
        public score[] Score = new score[10];

        public bool New,
                    Entered;
        /// <summary>
        /// Non-null while a name-entry keyboard prompt is open and not yet read back.
        /// </summary>
        public IAsyncResult Keyboard_Result;
    }

    /// <summary>
    /// One spray particle, with its motion set up in the constructor by spray_type. Persistent
    /// sprays slow down as they get larger and spin less the faster they move. Fading sprays move
    /// at the given speed with a random angle and no spin. Any other type ignores speed and is
    /// oriented by MyMath.GetAngle of the direction it was given.
    /// </summary>
    internal class blood
    {
        public blood(Texture2D image, Vector2 position, Vector2 direction, float life, Color colour, float speed, float scale, spray_type type)
        {
            Image = image;
            Position = position;
            
            // Life and Life_Max both start at the given life.
            Life_Max = life; Life = Life_Max;
            Colour = colour;

            Scale = scale;

            Type = type;

            if (Type == spray_type.Persistent)
            {
                // Speed goes from the full value at scale 0.25 to zero at scale 1.0; scale 0.625
                // gives t = 0.5, so half speed. MathHelper.Lerp does not clamp, so a scale above 1
                // gives a negative factor.
                Direction = direction * MathHelper.Lerp(speed, 0f, (Scale - 0.25f) / 0.75f);

                Rotation = MyMath.GetRandomInteger(0, 359);
                // Uses the already scaled Direction: a length of 0 spins 5 per step, 5 spins 2.5,
                // 10 does not spin, and longer vectors give a negative value.
                Rot_Speed = MathHelper.Lerp(5f, 0f, Direction.Length() / 10f);
            }
            else if (Type == spray_type.Fading)
            {
                Direction = direction * speed;
                // Rot_Speed is not set in this branch or the next, so it stays 0.
                Rotation = MyMath.GetRandomInteger(0, 359);
            }
            else
            {
                Direction = direction * MyMath.Lerp(0f, 2f);
                Rotation = MyMath.GetAngle(direction);
            }
        }        
        
        public Texture2D Image;

        public Vector2 Position, Direction;

        public float Scale;

        public float Rotation,
                        Rot_Speed;

        public float Life,
                    Life_Max;
        
        public Color Colour;

        public spray_type Type;    
    }                                   
}
