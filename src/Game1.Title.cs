/*
 * Drives the splash, title and cover-browser screens and starts each level. Init_Level rebuilds
 * every per-level list, creates one zombie for the primary pad and another when Secondary_Pad is
 * set, advances Level and the boss stream, and picks the stage music. Title_Nav sets Primary_Pad
 * and Secondary_Pad, which Init_Level reads. Each Nav method runs per update and advances counters
 * and flags that the matching Draw method reads, so Title_Draw depends on Pulse, TV and Infected
 * from Title_Nav. Screen changes go through FadeTo with a state value, and held buttons are
 * tracked by *_Pressed flags so one press acts once.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;
using System.IO;
using System.Xml.Serialization;

namespace Outbreak_On_Uranus
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Methods
        /// <summary>
        /// Resets all per-level state and builds the players for the next level. It expects
        /// Primary_Pad to be set and Secondary_Pad to be either -1 or a pad index, as Title_Nav
        /// leaves them. Level is raised by one partway through, so every check before that point
        /// sees the old value.
        /// </summary>
        void Init_Level()
        {
            Win = false;
            Lose = false;
            End = false;
            // Both players are made again below, so neither is out for good.
            Player1_Final_Dead = false;
            Player2_Final_Dead = false;
            // Fresh lists drop every entity left over from the last level instead of reusing the
            // old objects.
            Scratch = new List<scratch>();
            Zombie = new List<zombie>();           
            Smog = new List<smog>();
            Slime = new List<slime>();
            Flare = new List<flare>();
            Fire = new List<fire>();
            Drop = new List<drop>();
            Special = new List<special>();
            Message = new message();
            Ending = new ending();
            Splatter = new List<splatter>();
            Bullet = new List<bullet>();
            // The smog list is filled to a fixed count of 15 before Smog_Move runs over it.
            for (int i = 0; i < 15; i++) { Smog.Add(new smog()); }
            Smog_Move();

            //// Make Zombie 1
            Zombie.Add(new zombie(57, new Vector2(440, 360), Primary_Pad));
            // Make one target to buffer it.
            Zombie[Zombie.Count - 1].renderTarget1 = new RenderTarget2D(GraphicsDevice, image_face1[Zombie[Zombie.Count - 1].Number].Width, image_face1[Zombie[Zombie.Count - 1].Number].Height, false, graphics.PreferredBackBufferFormat, DepthFormat.None, 0, RenderTargetUsage.DiscardContents);
            // Then one back to the original buffer
            Zombie[Zombie.Count - 1].renderTarget2 = new RenderTarget2D(GraphicsDevice, image_face1[Zombie[Zombie.Count - 1].Number].Width, image_face1[Zombie[Zombie.Count - 1].Number].Height, false, graphics.PreferredBackBufferFormat, DepthFormat.None, 0, RenderTargetUsage.DiscardContents);
            // Give him cues
            Zombie[Zombie.Count - 1].Flamer = MySoundBank.GetCue("flamer");
            // GetCue gives each zombie its own Cue instances, so one player's flamer and click
            // sounds can be played or stopped without touching the other player's.
            Zombie[Zombie.Count - 1].Voice = MySoundBank.GetCue("click");
            // Give him his data
            Zombie[Zombie.Count - 1].Final = image_box;
            // Level still holds the old value here, so -1 means the game is about to enter level 0
            // after the increment below; only then is help shown for this player.
            if (Level == -1) { Zombie[Zombie.Count - 1].Show_Help = true; }
            // Update player 1 object (level 1 of weapon)
            Update_To_Kill(Player1);

            // Move next player to place 1.
            Player1 = 0;
            // Player1 = 0 matches the first zombie's index in the freshly cleared Zombie list.
            // Player2 stays -1 unless a second zombie is added, and then it becomes 1, that
            // zombie's index.
            Player2 = -1;
            // Secondary_Pad is -1 for a one-player game; it is set when the X button is pressed in
            // Title_Nav.
            if (Secondary_Pad != -1)
            {
                //// Make Zombie 2
                Zombie.Add(new zombie(58, new Vector2(840, 360), Secondary_Pad));
                // Make one target to buffer it.
                Zombie[Zombie.Count - 1].renderTarget1 = new RenderTarget2D(GraphicsDevice, image_face1[Zombie[Zombie.Count - 1].Number].Width, image_face1[Zombie[Zombie.Count - 1].Number].Height, false, graphics.PreferredBackBufferFormat, DepthFormat.None, 0, RenderTargetUsage.DiscardContents);
                // Then one back to the original buffer
                Zombie[Zombie.Count - 1].renderTarget2 = new RenderTarget2D(GraphicsDevice, image_face1[Zombie[Zombie.Count - 1].Number].Width, image_face1[Zombie[Zombie.Count - 1].Number].Height, false, graphics.PreferredBackBufferFormat, DepthFormat.None, 0, RenderTargetUsage.DiscardContents);
                // Give him cues
                Zombie[Zombie.Count - 1].Flamer = MySoundBank.GetCue("flamer");
                Zombie[Zombie.Count - 1].Voice = MySoundBank.GetCue("click");
                // Give him his data
                Zombie[Zombie.Count - 1].Final = image_box;
                // The second player follows the same level -1 help rule. Its number 58 and x of
                // 840 mirror the first player's 57 and 440, which sit 200 pixels either side of x
                // 640.
                if (Level == -1) { Zombie[Zombie.Count - 1].Show_Help = true; }

                // Update player 2 object (level 1 of weapon)
                Update_To_Kill(Player2);

                // Move next player to place 2.
                Player2 = 1;
            }

            // Update field
            Level++;

            // Update BOSS
            Stream.Boss_Counter = 120 * 60;
            // Boss_Counter restarts at 120 * 60 = 7200 for the new level, and Boss_Number moves on
            // to the next boss.
            Stream.Boss_Number++;

            // Splash 
            Foreground_X = 0;

            // Play next music.
            Music.Stop(AudioStopOptions.Immediate);

            // Stage cues repeat every four levels: levels 0 and 4 get music_stage0, levels 1 and 5
            // get music_stage1, and so on, and level 8 gets the final-stage cue. For any other
            // Level no branch matches, and Music still refers to the cue stopped above when Play
            // is called.
            if (Level == 0 || Level == 4) { Music = MySoundBank.GetCue("music_stage0"); }
            if (Level == 1 || Level == 5) { Music = MySoundBank.GetCue("music_stage1"); }
            if (Level == 2 || Level == 6) { Music = MySoundBank.GetCue("music_stage2"); }
            if (Level == 3 || Level == 7) { Music = MySoundBank.GetCue("music_stage3"); }
            if (Level == 8) { Music = MySoundBank.GetCue("music_finalstage"); }
            Music.Play();

            // Bill.Number steps once per level and wraps to 0 past the end of image_bill. With 3
            // images it cycles 0, 1, 2, 0.
            Bill.Number++;
            if (Bill.Number >= image_bill.Length) { Bill.Number = 0; }

            // Message
            if (Level == 0) { Message = new message("controls", Color.White, 180); }

            // Pause
            Pause = false;
            // Both pause flags are cleared, so the new level starts unpaused whatever state the
            // previous one was left in.
            Guide_Paused = false;

            // Unlock game
            Unlock_Game = false;
        }
        /// <summary>
        /// Counts update calls on the splash screen. The equality tests play the coin sound on the
        /// first call and fade to the title on the 120th, each only once as long as Splash_Counter
        /// keeps rising.
        /// </summary>
        void Splash_Nav()
        {
            Splash_Counter++;
            if (Splash_Counter == 1) { MySoundBank.PlayCue("silverdollar"); }
            if (Splash_Counter == 120) { FadeTo(state.Title); }
        }
        /// <summary>
        /// Draws the coin turned by Coin degrees about its own centre, then the unrotated logo over
        /// it. Both use half their size as origin, so (640, 360) is the midpoint of each.
        /// </summary>
        void Splash_Draw()
        {
            // Coin
            spriteBatch.Draw(image_mirovia_coin, new Vector2(640, 360), null, Color.White,
            MathHelper.ToRadians(Coin),
            new Vector2(image_mirovia_coin.Width / 2, image_mirovia_coin.Height / 2), 1, SpriteEffects.None, 0);

            // Logo
            spriteBatch.Draw(image_mirovia_logo, new Vector2(640, 360), null, Color.White, 0, new Vector2(image_mirovia_logo.Width / 2, image_mirovia_logo.Height / 2), 1, SpriteEffects.None, 0);
        }
        /// <summary>
        /// Handles title input in two phases. While Press_Start is true, it waits for any pad to
        /// press Start and makes that pad the primary one. After that, once data is ready or
        /// Uses_Data is false, it runs the short menu for the primary pad, plus X for a second pad.
        /// Pulse, TV and Infected advance on every call in either phase.
        /// </summary>
        void Title_Nav()
        {
            // Look for any gamepads to start the game.
            if (Press_Start == true)
            {
                // Back_Pressed clears only when Back is up on all four pads, so a Back still held
                // from the menu, which set the flag, cannot exit the game at once.
                if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Released && GamePad.GetState(PlayerIndex.Two).Buttons.Back == ButtonState.Released &&
                GamePad.GetState(PlayerIndex.Three).Buttons.Back == ButtonState.Released && GamePad.GetState(PlayerIndex.Four).Buttons.Back == ButtonState.Released) { Back_Pressed = false; }

                if (Back_Pressed == false)
                {
                    // Pads are scanned from One to Four, and the loop breaks on the first Start.
                    // If two pads press Start in the same frame, the lower index becomes
                    // Primary_Pad.
                    for (int i = 0; i < 4; i++)
                    {
                        Control = GamePad.GetState((PlayerIndex)i);
                        // A pad earlier in the scan that is holding Back exits the game before a
                        // later pad's Start is seen.
                        if (Control.Buttons.Start == ButtonState.Pressed)
                        {
                            // With save data in use, Create_Set runs and the sign-in, load and
                            // storage flags are cleared. The menu branch below stays blocked until
                            // those flags are true again.
                            if (Uses_Data == true)
                            {
                                // Get new data
                                Create_Set();
                                Signed_In = false;
                                DataLoaded = false;
                                StorageDeviceSelected = false;
                            }
                            else
                            {
                                // Used with offline signin.  So we get out.
                                Signed_In = true;
                                // Without save data, the flags are forced true, and Uses_Data
                                // being false lets the menu condition pass at once without a
                                // storage device.
                                DataLoaded = true;
                            }

                            // Move off press, and set primary pad
                            Menu_Selection = 0;
                            Press_Start = false;
                            Primary_Pad = i;
                            MySoundBank.PlayCue("click");
                            break;
                        } else if (Control.Buttons.Back == ButtonState.Pressed) { Exit(); }
                    }
                }
            }
            // Or go straight to game after all data has loaded.
            else if (Uses_Data == false || (Signed_In == true && DataLoaded == true && storagedevice != null &&
                storagedevice.IsConnected == true && SaveGameRequested == 0))
            {
                // Find any gamepad
                for (int i = 0; i < 4; i++)
                {

                    // Each pad is read in turn. A_Pressed and Back_Pressed clear on any pad whose
                    // button is up, so with two pads they clear as soon as either one is released.
                    Control = GamePad.GetState((PlayerIndex)i);                   

                    // Reset
                    if (Control.Buttons.A == ButtonState.Released) { A_Pressed = false; }
                    if (Control.Buttons.Back == ButtonState.Released) { Back_Pressed = false; }                    

                    // Only the short menu takes input
                    if (Menu_Short == true)
                    {
                        // LB
                        if (Control.Buttons.LeftShoulder == ButtonState.Released) { LB_Pressed = false; }

                        // B and X are released on every pad
                        if (GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Released && GamePad.GetState(PlayerIndex.Two).Buttons.B == ButtonState.Released &&
                        GamePad.GetState(PlayerIndex.Three).Buttons.B == ButtonState.Released && GamePad.GetState(PlayerIndex.Four).Buttons.B == ButtonState.Released) { B_Pressed = false; }
                        // Unlike A and Back, the B and X latches clear only once all four pads
                        // have released those buttons.
                        if (GamePad.GetState(PlayerIndex.One).Buttons.X == ButtonState.Released && GamePad.GetState(PlayerIndex.Two).Buttons.X == ButtonState.Released &&
                        GamePad.GetState(PlayerIndex.Three).Buttons.X == ButtonState.Released && GamePad.GetState(PlayerIndex.Four).Buttons.X == ButtonState.Released) { X_Pressed = false; }

                        // Music & Start
                        if (Control.Buttons.B == ButtonState.Pressed)
                        {
                            // Only the primary pad toggles music. The Volume category is set to 0
                            // or 1 and the current cue is left alone.
                            if (i == Primary_Pad)
                            {
                                if (B_Pressed == false)
                                {
                                    if (Music_Is_On == true) // Now is off
                                    {
                                        Music_Is_On = false;
                                        Volume.SetVolume(0);
                                    }
                                    else
                                    {
                                        Music_Is_On = true;
                                        Volume.SetVolume(1);
                                    }

                                    // Reset
                                    MySoundBank.PlayCue("click");
                                    B_Pressed = true;                                    

                                    // The break leaves the pad loop, so no later pad is handled in
                                    // the frame of a toggle.
                                    break;
                                }
                            }

                        }
                        else if (Control.Buttons.A == ButtonState.Pressed)
                        {
                            // A from the primary pad fades to play with whatever Secondary_Pad
                            // already holds.
                            if (i == Primary_Pad)
                            {
                                if (A_Pressed == false)
                                {
                                    // Start game
                                    FadeTo(state.Play);

                                    // Reset
                                    MySoundBank.PlayCue("click");
                                    A_Pressed = true;                                    

                                    break;
                                }
                            }

                        }
                        else if (Control.Buttons.X == ButtonState.Pressed)
                        {
                            // X is taken from any pad except the primary one, and that pad becomes
                            // Secondary_Pad, which makes Init_Level add the second zombie. X sets
                            // no latch here and does nothing in trial mode.
                            if (i != Primary_Pad)
                            {
                                // Start 2 player game... only if not in trial mode
                                if (Guide.IsTrialMode == false)
                                {
                                    Secondary_Pad = i;
                                    FadeTo(state.Play);
                                                                        
                                    // Reset
                                    MySoundBank.PlayCue("click");

                                    break;
                                }
                            }
                        }
                        else
                        {
                            // The rest of the commands are only for the primary player
                            if (i == Primary_Pad)
                            {
                                // Y - Pressed   
                                if (Control.Buttons.Y == ButtonState.Pressed)
                                {
                                    // MIROVIA
                                    FadeTo(state.MIROVIA);
                                    // Y sets no latch and fades to the cover browser. Y, LB and
                                    // Back are reached only when B, A and X are all up on this
                                    // pad, because they sit in the last else of that chain.
                                    MySoundBank.PlayCue("click");

                                    break;
                                }

                                // LB - Pressed
                                if (Control.Buttons.LeftShoulder == ButtonState.Pressed)
                                {
                                    // LB_Pressed is set on every LB press, even outside trial mode
                                    // where nothing else happens. It clears when LB is up on the
                                    // pad being scanned.
                                    if (LB_Pressed == false)
                                    {
                                        // If trial mode...
                                        if (Guide.IsTrialMode == true)
                                        {

                                            // Does player have an active profile?
                                            if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] != null &&
                                                Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].IsSignedInToLive == true &&
                                                Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Privileges.AllowPurchaseContent == true)
                                            {
                                                // If so, then show marketplace
                                                MySoundBank.PlayCue("click");
                                                // The marketplace opens only for a profile on the
                                                // primary pad that is signed in to Live and may buy
                                                // content. Anything else goes to Error_Call for that
                                                // pad, and the player number is shown as Primary_Pad
                                                // + 1, so pad 0 reads as player 1.
                                                Guide.ShowMarketplace((PlayerIndex)Primary_Pad);
                                            }
                                            else
                                            {
                                                // Error message for no gamer.
                                                Error_Call((PlayerIndex)Primary_Pad, "MESSAGE FOR PLAYER " + (Primary_Pad + 1), "A signed in gamer profile is required to unlock the full game.  " +
                                                "A LIVE profile is also required.  There are no profiles currently signed in, or the profile is not signed in to LIVE.",
                                             new List<string> { "Ok" }, MessageBoxIcon.Alert);
                                            }
                                        }
                                        LB_Pressed = true;
                                        break;
                                    }
                                }
                                else if (Control.Buttons.Back == ButtonState.Pressed)
                                {
                                    // Back returns to the PRESS START phase. The next Start then
                                    // picks a primary pad again and, with save data, calls
                                    // Create_Set again; Title_Draw labels this action NEW PROFILE.
                                    // Setting Back_Pressed means Back must be released on all pads
                                    // before it can exit.
                                    if (Back_Pressed == false)
                                    {
                                        // Refresh Text
                                        Press_Start = true;
                                        MySoundBank.PlayCue("click");
                                        Back_Pressed = true;
                                        break;
                                    }
                                }
                            }
                        } // Primary buttons
                    }
                } // Gamepad loop
            }

            // Pulsing font colors
            Pulse += 0.1f;
            // Pulse grows by 0.1 per call and drops by 360 once it reaches 360. Title_Draw passes
            // it to Math.Sin as an angle in radians.
            if (Pulse >= 360) { Pulse = Pulse - 360; }

            //Ix the TV show
            TV_Counter++;
            // The TV picture changes every third call to a random index into image_tv.
            if (TV_Counter >= 3)
            {
                TV_Counter = 0;
                TV = MyMath.GetRandomInteger(0, image_tv.Length - 1);
            }

            // Infect buidup
            Infected++;
        }
        /// <summary>
        /// Draws from back to front: the title background, then the TV picture and one line of
        /// text, then image_title_top over them, then the short menu and the Back prompt. The TV
        /// and text appear only while waiting for Start or once data is ready, which matches the
        /// two phases of Title_Nav.
        /// </summary>
        void Title_Draw()
        {
           spriteBatch.Draw(image_title, Vector2.Zero, Color.White);

            // Blinking headline
            if (Press_Start == true)
            {
                // While waiting for Start, the TV is tinted black and PRESS START pulses in size:
                // 0.75 + sin(Pulse) / 20 ranges from 0.70 to 0.80.
                spriteBatch.Draw(image_tv[TV], new Vector2(640, 355), null, Color.Black, 0, new Vector2(image_tv[TV].Width / 2, image_tv[TV].Height / 2), 1, SpriteEffects.None, 0);
                // The x origin is half the string's width, which centres the text on x 640. The y
                // origin uses the height of "0", so both text lines share one vertical centre.
                spriteBatch.DrawString(Font, "PRESS START", new Vector2(640, 440), Text_Color, 0, new Vector2(Font.MeasureString("PRESS START").X / 2, Font.MeasureString("0").Y / 2), 0.75f + (float)Math.Sin(Pulse) / 20, SpriteEffects.None, 0);
            }
            else if (Signed_In == true && DataLoaded == true && SaveGameRequested == 0) // No save game.
            {
                // With data ready, the TV is drawn untinted and the Infected count from Title_Nav
                // is shown at a fixed 0.75 scale.
                spriteBatch.Draw(image_tv[TV], new Vector2(640, 355), null, Color.White, 0, new Vector2(image_tv[TV].Width / 2, image_tv[TV].Height / 2), 1, SpriteEffects.None, 0);
                spriteBatch.DrawString(Font, "INFECTED: " + Infected, new Vector2(640, 440), Text_Color, 0, new Vector2(Font.MeasureString("INFECTED: " + Infected).X / 2, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0);

            }

            spriteBatch.Draw(image_title_top, Vector2.Zero, Color.White);

            // Main MENU          
            if (!Press_Start) { Draw_Main_Menu_Short(); }

            // Controls
            spriteBatch.Draw(image_control_back, new Vector2(128, 648 - image_control_back.Height / 2), null, Color.White,0,new Vector2(0,image_control_back.Height / 2),1,SpriteEffects.None,0);
            // The Back icon's origin is half its height, and it is placed at 648 minus half its
            // height, so its bottom edge sits at y 648. The label starts 5 pixels to its right and
            // matches Back in Title_Nav: EXIT while waiting for Start, NEW PROFILE after.
            if (Press_Start == true) { spriteBatch.DrawString(Font, "EXIT", new Vector2(128 + image_control_back.Width + 5, 648 - image_control_back.Height / 2 + 2), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0); }
            else { spriteBatch.DrawString(Font, "NEW PROFILE", new Vector2(128 + image_control_back.Width + 5, 648 - image_control_back.Height / 2 + 2), Text_Color, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0); }
        }
        /// <summary>
        /// Centres the strip on the middle cover and sizes each slot from 1152 pixels. With 8
        /// covers, Image is 4, Width is 1152 / 8 = 144 and Scale is 144 / 1280 = 0.1125. Both
        /// divisions use image_covers.Length as divisor, so the array must not be empty.
        /// </summary>
        void MIROVIA_Init()
        {
            MIROVIA.Image = image_covers.Length / 2;
            // This is integer division. With 7 covers, Width is 164 rather than 164.57, and Image
            // is 3.
            MIROVIA.Width = 1152 / image_covers.Length;
            // The f suffix makes this a float division, so the scale keeps its fraction of 1280.
            MIROVIA.Scale = MIROVIA.Width / 1280f;
        }
        /// <summary>
        /// Runs the cover browser for the primary pad only. A slide advances a step each call until
        /// Move_Duration reaches zero, and then Image moves one cover with wraparound. Zoom is a
        /// timer that climbs toward Zoom_Timer_Max while Is_Zoomed is true and falls back to zero
        /// after. A new slide needs both timers at zero.
        /// </summary>
        void MIROVIA_Nav()
        {
            Control = GamePad.GetState((PlayerIndex)Primary_Pad);

            // Reset
            if (Control.Buttons.Back == ButtonState.Released) { Back_Pressed = false; }
            // Each latch clears when its button is up on the primary pad, so holding A or B acts
            // only once.
            if (Control.Buttons.A == ButtonState.Released) { MIROVIA.A_Pressed = false; }
            if (Control.Buttons.B == ButtonState.Released) { MIROVIA.B_Pressed = false; }                        
            
            // Slide bar
            if (MIROVIA.Move_Duration > 0) {
                // Each call takes |Move_Speed| from the duration and adds the signed speed to
                // Move_Amount. The move ends only when the duration hits exactly 0, so
                // Duration_Max must be a multiple of both Speed_Dpad and Speed_LS. For example, 40
                // with speed 8 ends after 5 calls with Move_Amount 40. Speed 12 would step 28, 16,
                // 4, -8, and the later == 0 checks would then stay false.
                MIROVIA.Move_Duration -= Math.Abs(MIROVIA.Move_Speed);
                MIROVIA.Move_Amount += MIROVIA.Move_Speed;
                if (MIROVIA.Move_Duration == 0)
                {
                    // End of move
                    if (MIROVIA.Move_Speed < 0)
                    {
                        // A negative speed, from right input, ends on the next cover, and a
                        // positive speed, from left, ends on the previous one; each wraps at the
                        // ends of image_covers. Move_Amount is zeroed because the new Image now
                        // accounts for the shift.
                        MIROVIA.Image++;
                        if (MIROVIA.Image > image_covers.Length - 1) { MIROVIA.Image = 0; }
                    } else {
                        MIROVIA.Image--;
                        if (MIROVIA.Image < 0) { MIROVIA.Image = image_covers.Length - 1; }
                    }
                    MIROVIA.Move_Amount = 0;
                }
            } else { MIROVIA.Move_Amount = 0; }
                
            // Navigate
            if (Control.DPad.Left == ButtonState.Pressed)
            {
                // Left and right start a slide only when no slide or zoom is active, and the D-pad
                // is checked before the stick, so it wins when both are used.
                if (MIROVIA.Zoom_Timer == 0 && MIROVIA.Move_Duration == 0)
                {
                    // Move slow
                   MIROVIA.Move_Duration = MIROVIA.Duration_Max;
                    MIROVIA.Move_Speed = MIROVIA.Speed_Dpad;
                    MIROVIA.Move_Amount = 0;
                    MySoundBank.PlayCue("nav");
                }
            }
            else if (Control.DPad.Right == ButtonState.Pressed)
            {
                if (MIROVIA.Zoom_Timer == 0 && MIROVIA.Move_Duration == 0)
                {
                    // Move slow
                    MIROVIA.Move_Duration = MIROVIA.Duration_Max;
                    MIROVIA.Move_Speed = -MIROVIA.Speed_Dpad;
                    MIROVIA.Move_Amount = 0;
                    MySoundBank.PlayCue("nav");
                }
            }
            else if (Control.ThumbSticks.Left.X != 0)
            {
                if (MIROVIA.Zoom_Timer == 0 && MIROVIA.Move_Duration == 0)
                {
                    // Any nonzero X starts a slide; the only dead zone is the default one
                    // GamePad.GetState applies.
                    if (Control.ThumbSticks.Left.X < 0)
                    {
                        // Move fast
                        MIROVIA.Move_Duration = MIROVIA.Duration_Max;
                        MIROVIA.Move_Speed = MIROVIA.Speed_LS;
                        MIROVIA.Move_Amount = 0;
                        MySoundBank.PlayCue("nav");
                    }
                    if (Control.ThumbSticks.Left.X > 0)
                    {
                        // Move fast
                        MIROVIA.Move_Duration = MIROVIA.Duration_Max;
                        MIROVIA.Move_Speed = -MIROVIA.Speed_LS;
                        MIROVIA.Move_Amount = 0;
                        MySoundBank.PlayCue("nav");
                    }
                }
            }
            else if (Control.Buttons.Back == ButtonState.Pressed)
            {
                if (Back_Pressed == false)
                {
                    // Back and B share one rule. Once a slide has ended, a zoomed cover is closed
                    // first; otherwise the title is entered only when Zoom_Timer is back at 0, so
                    // a press during the zoom-out animation just clicks. Back uses the shared
                    // Back_Pressed latch, and B uses MIROVIA's own.
                    if (MIROVIA.Move_Duration == 0 && MIROVIA.Is_Zoomed == true) { MIROVIA.Is_Zoomed = false; }
                    else if (MIROVIA.Zoom_Timer == 0)
                    {
                        FadeTo(state.Title);
                    }
                    MySoundBank.PlayCue("click");
                    Back_Pressed = true;
                }
            }
            else if (Control.Buttons.A == ButtonState.Pressed)
            {
                // Zoom
                if (MIROVIA.Move_Duration == 0 && MIROVIA.A_Pressed == false)
                {
                    // A toggles the zoom when no slide is running. Zooming in restarts Zoom_Timer
                    // at 0, so the zoom-in always plays from its first step, even when pressed
                    // during a zoom-out.
                    if (MIROVIA.Is_Zoomed == false) { 
                        MIROVIA.Is_Zoomed = true;
                        MIROVIA.Zoom_Timer = 0;
                    }
                    else { MIROVIA.Is_Zoomed = false; }
                    MySoundBank.PlayCue("click");
                    MIROVIA.A_Pressed = true;
                }
            }
            else if (Control.Buttons.B == ButtonState.Pressed)
            {
                if (MIROVIA.B_Pressed == false)
                {
                    if (MIROVIA.Move_Duration == 0 && MIROVIA.Is_Zoomed == true) { MIROVIA.Is_Zoomed = false; }
                    else if (MIROVIA.Zoom_Timer == 0)
                    {
                        FadeTo(state.Title);
                    }
                    MySoundBank.PlayCue("click");
                    MIROVIA.B_Pressed = true;
                }
            }

            // Update zoom
            if (MIROVIA.Is_Zoomed == true)
            {
                // The timer stays within 0..Zoom_Timer_Max, rising while zoomed and falling
                // otherwise. The slide and exit checks above see it as zero only after a zoom-out
                // has fully finished.
                if (MIROVIA.Zoom_Timer < MIROVIA.Zoom_Timer_Max) { MIROVIA.Zoom_Timer++; }
            }
            else
            {
               if (MIROVIA.Zoom_Timer > 0) { MIROVIA.Zoom_Timer--; }
            }

        }
        #endregion
    }
}
