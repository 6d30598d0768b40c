/*
 * Two per-frame routines live here: one draws a cover-selection screen, the other advances
 * gameplay state. MIROVIA_Draw reads the MIROVIA fields (Image, Move_Amount, Move_Duration,
 * Zoom_Timer and others) and layers its sprites in order, so anything drawn later covers what came
 * before. Play_Nav first handles pause and exit for each active pad. It then takes one of three
 * branches: the unlock prompt, the ending slideshow, or live play, where every effect list is
 * moved and the scenery scrolls. It always finishes with Check_Trial_Mode, whichever branch ran.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
namespace Outbreak_On_Uranus
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Renders the whole selection screen from MIROVIA state and reads no input. It must run
        /// between the spriteBatch Begin and End calls that the caller makes.
        /// </summary>
        private void MIROVIA_Draw()
        {
            int carousel_y = 300, thumbnail_y = 154;
            spriteBatch.Draw(image_mirovia_back, Vector2.Zero, Color.White);
            // The coin turns about its own centre by Coin degrees. The logo is drawn after it at
            // the same point, so it sits unrotated on top.
            spriteBatch.Draw(image_mirovia_coin, new Vector2(640, 467), null, Color.White, MathHelper.ToRadians(Coin), new Vector2(image_mirovia_coin.Width / 2, image_mirovia_coin.Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.Draw(image_mirovia_logo, new Vector2(640, 467), null, Color.White, 0, new Vector2(image_mirovia_logo.Width / 2, image_mirovia_logo.Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.Draw(image_mirovia_bar, new Vector2(640 - image_mirovia_bar.Width / 2, 72), Color.White);
            // The title is centred on the bar. Its width comes from the measured title, and its
            // height from the measured height of "0", so every title sits at the same vertical
            // offset.
            spriteBatch.DrawString(Font, Titles[MIROVIA.Image], new Vector2(640, 72 + image_mirovia_bar.Height / 2), Color.White, 0, new Vector2(Font.MeasureString(Titles[MIROVIA.Image]).X / 2, Font.MeasureString("0").Y / 2), 1, SpriteEffects.None, 0);
            int q;
            // This first pass draws every cover at its carousel slot. Covers farther from the
            // centre are smaller, and the focused cover is drawn again afterwards so it ends up on
            // top.
            for (q = 0; q < image_covers.Length; q++)
            {
                // During a slide, t = Move_Duration / Duration_Max. The selected cover goes from
                // 0.3 at t=1 down to its distance scale at t=0, and the neighbour on the side it
                // moves toward does the reverse. For example, at t=0.5 with the neighbour 200 px
                // off centre, it is Lerp(0.3, 0.23, 0.5) = 0.265.
                if (MIROVIA.Move_Duration > 0)
                {
                    // Cover slots sit MIROVIA.Duration_Max pixels apart, offset so the selected cover
                    // lands at x=640 when Move_Amount is zero; scale shrinks 0.0001 per pixel from
                    // centre, e.g. 400 px away gives 0.25 - 0.04 = 0.21.
                    if (q == MIROVIA.Image) spriteBatch.Draw(image_covers[q], new Vector2(640 + q * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount, carousel_y), null, Color.White, 0, new Vector2(image_covers[q].Width / 2, image_covers[q].Height / 2), MathHelper.Lerp(0.25f - 0.0001f * Math.Abs(640 + q * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount - 640), 0.3f, (float)MIROVIA.Move_Duration / MIROVIA.Duration_Max), SpriteEffects.None, 0);
                    else if (MIROVIA.Move_Amount < 0 && q == MIROVIA.Image + 1) spriteBatch.Draw(image_covers[q], new Vector2(640 + q * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount, carousel_y), null, Color.White, 0, new Vector2(image_covers[q].Width / 2, image_covers[q].Height / 2), MathHelper.Lerp(0.3f, 0.25f - 0.0001f * Math.Abs(640 + q * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount - 640), (float)MIROVIA.Move_Duration / MIROVIA.Duration_Max), SpriteEffects.None, 0);
                    else if (MIROVIA.Move_Amount > 0 && q == MIROVIA.Image - 1) spriteBatch.Draw(image_covers[q], new Vector2(640 + q * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount, carousel_y), null, Color.White, 0, new Vector2(image_covers[q].Width / 2, image_covers[q].Height / 2), MathHelper.Lerp(0.3f, 0.25f - 0.0001f * Math.Abs(640 + q * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount - 640), (float)MIROVIA.Move_Duration / MIROVIA.Duration_Max), SpriteEffects.None, 0);
                    else spriteBatch.Draw(image_covers[q], new Vector2(640 + q * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount, carousel_y), null, Color.White, 0, new Vector2(image_covers[q].Width / 2, image_covers[q].Height / 2), 0.25f - 0.0001f * Math.Abs(640 + q * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount - 640), SpriteEffects.None, 0);
                }
                else spriteBatch.Draw(image_covers[q], new Vector2(640 + q * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount, carousel_y), null, Color.White, 0, new Vector2(image_covers[q].Width / 2, image_covers[q].Height / 2), 0.25f - 0.0001f * Math.Abs(640 + q * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount - 640), SpriteEffects.None, 0);
            }
            // When the carousel is still, the selected cover is redrawn at x=640 at full 0.3
            // scale, above the smaller copy from the loop.
            if (MIROVIA.Move_Duration == 0) spriteBatch.Draw(image_covers[MIROVIA.Image], new Vector2(640, carousel_y), null, Color.White, 0, new Vector2(image_covers[MIROVIA.Image].Width / 2, image_covers[MIROVIA.Image].Height / 2), 0.3f, SpriteEffects.None, 0);
            else
            {
                // The sign of Move_Speed picks the neighbour to bring to the front, and the index
                // wraps around the ends of the cover array. The cover is drawn at its slot
                // position, with the same growing scale as in the loop.
                if (MIROVIA.Move_Speed < 0) q = MIROVIA.Image + 1;
                else q = MIROVIA.Image - 1;
                if (q < 0) q = image_covers.Length - 1;
                if (q > image_covers.Length - 1) q = 0;
                spriteBatch.Draw(image_covers[q], new Vector2(640 + q * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount, carousel_y), null, Color.White, 0, new Vector2(image_covers[q].Width / 2, image_covers[q].Height / 2), MathHelper.Lerp(0.3f, 0.25f - 0.0001f * Math.Abs(640 + q * MIROVIA.Duration_Max - MIROVIA.Image * MIROVIA.Duration_Max + MIROVIA.Move_Amount - 640), (float)MIROVIA.Move_Duration / MIROVIA.Duration_Max), SpriteEffects.None, 0);
            }
            // The thumbnail strip starts at x=64, one slot every MIROVIA.Width pixels. Each cover
            // is drawn at MIROVIA.Scale with a left-middle origin, so x marks its left edge.
            for (q = 0; q < image_covers.Length; q++)
            {
                spriteBatch.Draw(image_covers[q], new Vector2(64 + q * MIROVIA.Width, thumbnail_y), null, Color.White, 0, new Vector2(0, image_covers[q].Height / 2), MIROVIA.Scale, SpriteEffects.None, 0);
            }
            // The arrow is centred under the selected thumbnail and hangs from its top edge, just
            // below the thumbnail's bottom. Its position uses cover 0's size for the half-width
            // and half-height.
            spriteBatch.Draw(image_mirovia_arrow, new Vector2(64 + image_covers[0].Width / 2 * MIROVIA.Scale + MIROVIA.Image * MIROVIA.Width, thumbnail_y + image_covers[0].Height / 2 * MIROVIA.Scale), null, Color.LightGreen, 0, new Vector2(image_mirovia_arrow.Width / 2, 0), 1, SpriteEffects.None, 0);
            spriteBatch.Draw(image_mirovia_controls, new Vector2(640, 648 - image_mirovia_controls.Height), null, Color.White, 0, new Vector2(image_mirovia_controls.Width / 2, 0), 1, SpriteEffects.None, 0);
            // The back-button icon is left-aligned at x=128 and vertically centred on the row
            // above y=648. Its "BACK" label sits 5 px to the right at 0.75 scale.
            spriteBatch.Draw(image_control_back, new Vector2(128, 648 - image_control_back.Height / 2), null, Color.White, 0, new Vector2(0, image_control_back.Height / 2), 1, SpriteEffects.None, 0);
            spriteBatch.DrawString(Font, "BACK", new Vector2(128 + image_control_back.Width + 5, 648 - image_control_back.Height / 2 + 2), Color.White, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.75f, SpriteEffects.None, 0);
            // This is drawn last so it covers everything else. As Zoom_Timer climbs toward
            // Zoom_Timer_Max, the selected cover moves from the carousel spot to the screen centre
            // (640,360) and grows from 0.3 to full size.
            if (MIROVIA.Zoom_Timer > 0) spriteBatch.Draw(image_covers[MIROVIA.Image], Vector2.Lerp(new Vector2(640, carousel_y), new Vector2(640, 360), MIROVIA.Zoom_Timer / MIROVIA.Zoom_Timer_Max), null, Color.White, 0, new Vector2(image_covers[MIROVIA.Image].Width / 2, image_covers[MIROVIA.Image].Height / 2), MathHelper.Lerp(0.3f, 1, MIROVIA.Zoom_Timer / MIROVIA.Zoom_Timer_Max), SpriteEffects.None, 0);
        }
        private void Play_Nav() //this function controls what the player can do in each state of the game (win, lose, freeze, etc)
        {
            // A Player2 value of -1 means there is no second pad, so only the first is polled.
            Control_Pause_Exit(Player1);
            if (Player2 != -1) Control_Pause_Exit(Player2);

            if (Unlock_Game)
            {
                // A_Pressed makes this edge-triggered. Holding A fires once, and the button must
                // be released before the next press counts.
                if (Control.Buttons.A == ButtonState.Released) A_Pressed = false;
                if (Control.Buttons.A == ButtonState.Pressed)
                {
                    if (!A_Pressed)
                    {
                        // The marketplace opens only if the primary pad's profile is signed in, is
                        // on LIVE and may buy content. Any failed check shows the message box
                        // instead.
                        if (Gamer.SignedInGamers[(PlayerIndex)Primary_Pad] != null && Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].IsSignedInToLive && Gamer.SignedInGamers[(PlayerIndex)Primary_Pad].Privileges.AllowPurchaseContent)
                        {
                            MySoundBank.PlayCue("click");
                            Guide.ShowMarketplace((PlayerIndex)Primary_Pad);
                        }
                        else Error_Call((PlayerIndex)Primary_Pad, "MESSAGE FOR PLAYER " + (Primary_Pad + 1).ToString(), "A signed in gamer profile is required to unlock the full game.  A LIVE profile is also required.  There are no profiles currently signed in, or the profile is not signed in to LIVE.", new List<String>(new String[] { "Ok" }), MessageBoxIcon.Alert); //something went wrong, gamer must try again
                        A_Pressed = true;
                    }
                }
                // The counter loops through 0 to 30, 31 values in all, and resets to 0 as soon as
                // it passes 30.
                Pause_Counter++; if (Pause_Counter > 30) Pause_Counter = 0;
            }
            else
            {
                if (End)
                {
                    // Slide only rises in stage 2 and stops once stage 3 is set at Slide 9.
                    // Because of that, this block keeps running after the last slide, drifting
                    // Position and draining the fade.
                    if (Ending.Slide < 10)
                    {
                        Ending.Position += Ending.Direction;
                        // Each slide runs three timed stages: 60 frames from the reset below, then
                        // 120, then 60. Each stage counts Slide_Fade down to zero before the next
                        // one starts.
                        if (Ending.Slide_Stage == 0)
                        {
                            Ending.Slide_Fade--; if (Ending.Slide_Fade <= 0)
                            {
                                Ending.Slide_Stage = 1; Ending.Slide_Fade_Max = 120; Ending.Slide_Fade = Ending.Slide_Fade_Max;
                            }
                        }
                        else if (Ending.Slide_Stage == 1)
                        {
                            Ending.Slide_Fade--; if (Ending.Slide_Fade <= 0)
                            {
                                Ending.Slide_Stage = 2; Ending.Slide_Fade_Max = 60; Ending.Slide_Fade = Ending.Slide_Fade_Max;
                            }
                        }
                        else if (Ending.Slide_Stage == 2)
                        {
                            Ending.Slide_Fade--;
                            if (Ending.Slide_Fade <= 0)
                            {
                                // The else covers only the stage-0 assignment. The fade reset to
                                // 60 runs either way, so the stage-3 countdown on the final slide
                                // also starts from 60.
                                Ending.Slide++; if (Ending.Slide > 8)
                                    Ending.Slide_Stage = 3; else
                                    Ending.Slide_Stage = 0; Ending.Slide_Fade_Max = 60; Ending.Slide_Fade = Ending.Slide_Fade_Max;
                                Ending.Position = new Vector2(640, 360);
                                // Each new slide recentres at (640,360) and drifts a tenth of a
                                // unit vector per frame in a random whole-degree direction.
                                Ending.Direction = MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) / 10;
                            }
                        }
                        if (Ending.Slide_Stage == 3) { if (Ending.Slide_Fade > 0) Ending.Slide_Fade--; }
                    }
                    Control_Ending(Player1);
                    if (Player2 != -1) Control_Ending(Player2);
                }
                else
                {
                    // While paused, nothing below changes, including effects, zombies, scrolling,
                    // the game-over countdown and end-of-level input.
                    if (!Pause)
                    {
                        Splatter_Move();
                        Special_Move();
                        Drop_Move();
                        Flare_Move();
                        Scratch_Move();
                        Slime_Move();
                        Bullet_Move();
                        Fire_Move();
                        Zombie_Move();
                        Zombie_Stream();
                        // Smog moves only on levels 0 and 4.
                        if (Level == 0 || Level == 4) Smog_Move();
                        Message_Move();
                        // Scrolling and the billboard stop as soon as the level is won or lost.
                        // The effects and zombies above keep moving.
                        if (!Win && !Lose)
                        {
                            // The foreground scrolls at Level_Speed and the background at half
                            // that speed, which gives parallax. Each one snaps back to 0 after
                            // moving 1280 px.
                            Foreground_X -= Level_Speed; if (Foreground_X <= -1280) Foreground_X = 0;
                            Background_X -= (Level_Speed / 2); if (Background_X <= -1280) Background_X = 0;
                            // Position.Y eases a fifth of the remaining gap each frame. For
                            // example, going from 0 to a target of -100 gives -20, then -36, then
                            // -48.8, and so on.
                            Bill.Position.Y += (Bill.Target_Y - Bill.Position.Y) / 5;
                            // Once the raised position is within 1 px of its target, the board
                            // waits 240 frames. It then drops back to 0 with the next image,
                            // wrapping Number to 0 at the end of image_bill.
                            if ((Bill.Position.Y - Bill.Target_Y < 1) && Bill.Target_Y == -image_monitor.Height)
                            {
                                Bill.Wait_Counter++; if (Bill.Wait_Counter >= 240)
                                {
                                    Bill.Wait_Counter = 0; Bill.Target_Y = 0; Bill.Number++; if (!(Bill.Number < image_bill.Length)) Bill.Number = 0; MySoundBank.PlayCue("crane");
                                }
                            }
                            // The billboard slides left at 1.25 times the level speed. When it is
                            // 10 px past the left edge, it reappears 10 px beyond the right edge
                            // with the next image.
                            Bill.Position.X -= (Level_Speed * 1.25f);
                            if (Bill.Position.X <= -image_bill[0].Width / 2 - 10)
                            {
                                Bill.Position.X = 1280 + image_bill[0].Width / 2 + 10; Bill.Number++; if (!(Bill.Number < image_bill.Length)) Bill.Number = 0;
                            }
                            Bill.Down_Counter++;
                            // Every 480 frames the board is sent up to minus the monitor height.
                            // Down_Counter keeps counting during the raised wait as well.
                            if (Bill.Down_Counter >= 480)
                            {
                                Bill.Down_Counter = 0; Bill.Target_Y = -image_monitor.Height; MySoundBank.PlayCue("crane");
                            }
                        }
                        if (Lose)
                        {
                            // GameOver_Counter runs down to 0 and stays there. Until then, a lost
                            // game takes no end-of-level input.
                            if (GameOver_Counter > 0) GameOver_Counter--;
                        }
                        // Once a won level or a run-down game over shows its X, Control_Ending
                        // takes it; a name entry so begun runs every frame until it fades out.
                        if (Highscore.New) Highscores_Name_Entry();
                        else if (Win || (Lose && GameOver_Counter == 0))
                        {
                            Control_Ending(Player1);
                            if (Player2 != -1) Control_Ending(Player2);
                        }
                    }
                }
            }
            // This runs every frame, in all three branches.
            Check_Trial_Mode();
        }
    }
}
