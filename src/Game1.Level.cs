/*
 * Runs the per-frame update and draw steps for the level's short-lived objects: flares, flame
 * particles, dropped guns, specials, blood splatters and the sliding message banner. It also holds
 * the level-win routine, pause and quit input, ending input, the extra-life countdown text, damage
 * to heroes and the high-score screen. Each move method walks its list and removes spent entries
 * in place, stepping the index back after RemoveAt so the entry that slides into that slot is not
 * skipped. Draw methods read the same fields and issue spriteBatch calls, so they must run between
 * Begin and End. Fire_Move is where flames kill zombies, raising Score1 and Chain, counting down
 * extra lives through Update_To_Kill and possibly calling Win_Level. Hero_Damage sets Chain back
 * to zero.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Outbreak_On_Uranus
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// Lowers every flare's Fade by one per frame and drops a flare once Fade reaches zero or
        /// below.
        /// </summary>
        void Flare_Move()
        {
            for (int a = 0; a < Flare.Count; a++)
            {
                Flare[a].Fade--;

                if (Flare[a].Fade <= 0)
                {
                    Flare.RemoveAt(a);
                    a--;
                }
            }
        }

        void Flare_Draw()
        {
            for (int a = 0; a < Flare.Count; a++)
            {
                // Alpha is Lerp(0, 255, Fade / Fade_Max), so the flare fades out as Fade runs
                // down. The origin at the texture centre makes Rotation and Scale pivot about the
                // middle.
                spriteBatch.Draw(image_flare, Flare[a].Position, null, new Color(255, 255, 255, (int)MathHelper.Lerp(0f, 255f, Flare[a].Fade / Flare[a].Fade_Max)), Flare[a].Rotation, new Vector2(image_flare.Width / 2, image_flare.Height / 2), Flare[a].Scale, 0, 0);
            }
        }

        /// <summary>
        /// Each frame, ages every flame's colour band, moves it by Direction, lets it hurt at most
        /// one zombie, spins it and counts down its Life, removing it at zero.
        /// </summary>
        void Fire_Move()
        {
            for (int a = 0; a < Fire.Count; a++)
            {
                // Colour walks the Fire_Color gradient. While Colour is below 4, Counter counts
                // up, and when it equals Life_Max / 5 it resets and Colour advances. With a
                // Life_Max of 50, the band changes every 10 frames. Colour stops at 4.
                if (Fire[a].Colour < 4)
                {
                    Fire[a].Counter++;
                    if (Fire[a].Counter == Fire[a].Life_Max / 5f)
                    {
                        Fire[a].Counter = 0;
                        Fire[a].Colour++;
                    }
                }

                Fire[a].Position += Fire[a].Direction;

                for (int b = 0; b < Zombie.Count; b++)
                {
                    // Only living, non-player zombies are hit. The reach is the zombie's
                    // Hit_Radius plus half the flame sprite's width, so a Hit_Radius of 40 and a
                    // 32-pixel sprite reach 56 pixels.
                    if (!Zombie[b].Is_Player && !Zombie[b].Is_Dying && !Zombie[b].Is_Dead && Vector2.Distance(Zombie[b].Position, Fire[a].Position) < Zombie[b].Hit_Radius + image_bullet[5].Width / 2)
                    {
                        // Sparks are emitted only under the same test Fire_Draw uses to show the
                        // flame, so a flame in its final band still does damage but gives off
                        // nothing. Sparks head back along the flame's path, turned by up to 90
                        // degrees either way. Their colour is the flame's current gradient colour,
                        // and their last argument goes from 0.25 on a fresh flame to 1 at Life 0.
                        if (Fire[a].Colour < 3 || (Fire[a].Colour == 3 && Fire[a].Counter < Fire[a].Life_Max / 5f))
                            Zombie[b].Blood.Add(new blood(image_glow, Fire[a].Position, MyMath.GetVector(MathHelper.ToRadians(MathHelper.ToDegrees(MyMath.GetAngle(-Fire[a].Direction)) + MyMath.GetRandomInteger(-90, 90))), 25, Color.Lerp(Fire_Color[Fire[a].Colour], Fire_Color[Fire[a].Colour + 1], Fire[a].Counter / (Fire[a].Life_Max / 5f)), MyMath.Lerp(5f, 15f), MathHelper.Lerp(1f, 0.25f, Fire[a].Life / Fire[a].Life_Max), spray_type.Fading));

                        // Records which way the flame travels; the wound placement below uses it
                        // to push the wound in by Penetration on the correct side.
                        if (Fire[a].Direction.X > 0)
                            Zombie[b].Hit_Right = true;
                        else
                            Zombie[b].Hit_Right = false;

                        // Damage is taken again on every frame of contact, not once per flame.
                        Zombie[b].Life -= Fire[a].Damage;

                        if (Zombie[b].Life <= 0f)
                        {
                            Zombie[b].Is_Dying = true;
                            // GetCue returns a cue without playing it, so the zombie's voice goes
                            // silent while the "death" cue plays through the sound bank.
                            Zombie[b].Voice.Stop(AudioStopOptions.Immediate);
                            Zombie[b].Voice = MySoundBank.GetCue("click");
                            MySoundBank.PlayCue("death");

                            // Each kill scores a point and lengthens the chain, which Hero_Damage
                            // breaks; Score2 (CHAIN) keeps the longest chain of the game.
                            Score1++;
                            if (++Chain > Score2) Score2 = Chain;

                            // Killing any zombie numbered 48 or higher wins the level. The same
                            // split at 48 decides below how often flame wounds appear.
                            if (Zombie[b].Number > 47)
                                Win_Level();

                            // The kill counts toward the extra life of the hero whose flame it
                            // was. At zero, the count refills to Zombie_Kill_Max and a life is
                            // added; with Zombie_Kill_Max at 50, every 50th kill by that player
                            // gives a life. Update_To_Kill then rebuilds the banner text.
                            if (Fire[a].Player == 0)
                            {
                                Player1_To_Kill--;
                                if (Player1_To_Kill == 0)
                                {
                                    Player1_To_Kill = Zombie_Kill_Max;
                                    Player1_Lives++;
                                }

                                Update_To_Kill(Player1);
                            }

                            if (Fire[a].Player == 1)
                            {
                                Player2_To_Kill--;
                                if (Player2_To_Kill == 0)
                                {
                                    Player2_To_Kill = Zombie_Kill_Max;
                                    Player2_Lives++;
                                }

                                Update_To_Kill(Player2);
                            }
                        }
                        else
                            Zombie[b].Hit = Gun_Stats.Hit_Back[5];

                        // Flame_Counter counts contact frames, and every 50th frame may add a
                        // wound. Boss_Wound is cut by 50 frames' worth of Damage[5]. Zombies
                        // numbered below 48 always get a wound. Others get one only once
                        // Boss_Wound has dropped to zero, after which it is raised by
                        // Boss_Max_Life / 25, so a wound appears roughly every twenty-fifth of
                        // maximum life burned.
                        Zombie[b].Flame_Counter++;
                        if (Zombie[b].Flame_Counter >= 50)
                        {
                            Zombie[b].Flame_Counter = 0;
                            Zombie[b].Boss_Wound -= Gun_Stats.Damage[5] * 50f;

                            if (Zombie[b].Number < 48 || Zombie[b].Boss_Wound <= 0f)
                            {
                                Zombie[b].Boss_Wound += Zombie[b].Boss_Max_Life / 25f;

                                // Wound offsets are relative to the zombie's position and mirrored
                                // in X when the sprite is flipped, so a wound stays on the same
                                // part of the body. Penetration shifts it further along the
                                // flame's direction of travel.
                                if (Zombie[b].Flip == SpriteEffects.FlipHorizontally)
                                {
                                    if (Zombie[b].Hit_Right)
                                        Zombie[b].Wound.Add(new wound(image_wound[5], new Vector2(Zombie[b].Position.X - Fire[a].Position.X - Zombie[b].Penetration, Fire[a].Position.Y - Zombie[b].Position.Y), MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))));
                                    else
                                        Zombie[b].Wound.Add(new wound(image_wound[5], new Vector2(Zombie[b].Position.X - Fire[a].Position.X + Zombie[b].Penetration, Fire[a].Position.Y - Zombie[b].Position.Y), MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))));
                                }
                                else
                                {
                                    if (Zombie[b].Hit_Right)
                                        Zombie[b].Wound.Add(new wound(image_wound[5], new Vector2(Fire[a].Position.X - Zombie[b].Position.X + Zombie[b].Penetration, Fire[a].Position.Y - Zombie[b].Position.Y), MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))));
                                    else
                                        Zombie[b].Wound.Add(new wound(image_wound[5], new Vector2(Fire[a].Position.X - Zombie[b].Position.X - Zombie[b].Penetration, Fire[a].Position.Y - Zombie[b].Position.Y), MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))));
                                }

                                Zombie[b].Wounded = true;
                            }
                        }

                        // Penetration cycles so that wounds from successive hits spread out. For a
                        // zombie whose Final frame is 172 wide, it steps by 20 through 20, 40 and
                        // so on to 100, then wraps to 0. For other zombies it steps by 40 through
                        // 40, 80 and so on to 200, then wraps to 0, because 240 exceeds the limit.
                        if (Zombie[b].Final.Width == 172)
                        {
                            Zombie[b].Penetration += 20;
                            if (Zombie[b].Penetration > 100)
                                Zombie[b].Penetration = 0;
                        }
                        else
                        {
                            Zombie[b].Penetration += 40;
                            if (Zombie[b].Penetration > 200)
                                Zombie[b].Penetration = 0;
                        }

                        Zombie[b].Shake = 10;

                        // A flame stops at the first matching zombie in list order, so overlapping
                        // zombies are not all hit by one flame in the same frame.
                        break;
                    }
                }

                // Adds Lerp(0, 20, Life / Life_Max) degrees of spin, so a fresh flame turns 20
                // degrees per frame and slows to nothing as it dies. Fire_Draw converts the value
                // to radians.
                Fire[a].Rotation += MathHelper.Lerp(0f, 20f, Fire[a].Life / Fire[a].Life_Max);
                Fire[a].Life--;
                if (Fire[a].Life <= 0f)
                {
                    Fire.RemoveAt(a);
                    a--;
                }
            }
        }

        /// <summary>
        /// Tints each flame between neighbouring Fire_Color entries by Counter's progress through
        /// the band. Scale is Lerp(Scale, 0.5, Life / Life_Max), so it starts at 0.5 and grows
        /// toward Scale; with a Scale of 2, a flame at half life draws at 1.25. Flames are drawn
        /// only up to Colour 3, so Fire_Color[Colour + 1] never reads past index 4.
        /// </summary>
        void Fire_Draw()
        {
            for (int a = 0; a < Fire.Count; a++)
            {
                if (Fire[a].Colour < 3 || (Fire[a].Colour == 3 && Fire[a].Counter < Fire[a].Life_Max / 5f))
                    spriteBatch.Draw(image_bullet[5], Fire[a].Position, null, Color.Lerp(Fire_Color[Fire[a].Colour], Fire_Color[Fire[a].Colour + 1], Fire[a].Counter / (Fire[a].Life_Max / 5f)), MathHelper.ToRadians(Fire[a].Rotation), new Vector2(image_bullet[5].Width / 2, image_bullet[5].Height / 2), MathHelper.Lerp(Fire[a].Scale, 0.5f, Fire[a].Life / Fire[a].Life_Max), 0, 0);
            }
        }

        /// <summary>
        /// Scrolls dropped guns left with the level unless the level is won or lost, and removes
        /// those more than 100 pixels off the left edge if no one is picking them up. Picked-up
        /// drops are removed in a second pass. That pass does not shift Zombie.Drop indices, so it
        /// runs only when no drop is still part-way through a pickup, which is what Drop_Remove
        /// tracks.
        /// </summary>
        void Drop_Move()
        {
            Drop_Remove = true;

            for (int a = 0; a < Drop.Count; a++)
            {
                if (!Drop[a].Being_Picked_Up)
                {
                    if (!Win && !Lose)
                        Drop[a].Position.X -= Level_Speed;

                    if (Drop[a].Position.X < -100)
                    {
                        Drop.RemoveAt(a);
                        // A pickup under way keeps Zombie.Drop on its own drop.
                        for (int b = 0; b < Zombie.Count; b++)
                            if (Zombie[b].Is_Picking_Up_Drop && Zombie[b].Drop > a)
                                Zombie[b].Drop--;
                        a--;
                    }
                }
                else
                {
                    // A drop that is being picked up but not yet finished holds back every removal
                    // of picked-up drops this frame.
                    if (!Drop[a].Picked_Up)
                        Drop_Remove = false;
                }
            }

            if (Drop_Remove)
            {
                for (int a = 0; a < Drop.Count; a++)
                {
                    if (Drop[a].Picked_Up)
                    {
                        Drop.RemoveAt(a);
                        a--;
                    }
                }
            }
        }

        /// <summary>
        /// Each drop draws the gun texture chosen by its Gun index, centred. Picked-up drops stay
        /// hidden while they wait in the list for removal.
        /// </summary>
        void Drop_Draw()
        {
            for (int a = 0; a < Drop.Count; a++)
            {
                if (!Drop[a].Picked_Up)
                    spriteBatch.Draw(image_gun[Drop[a].Gun], Drop[a].Position, null, Color.White, 0, new Vector2(image_gun[Drop[a].Gun].Width / 2, image_gun[Drop[a].Gun].Height / 2), 1f, 0, 0);
            }
        }

        /// <summary>
        /// Scrolls specials left at Level_Speed and removes them past x = -100. This has no pickup
        /// guard, unlike Drop_Move.
        /// </summary>
        void Special_Move()
        {
            for (int a = 0; a < Special.Count; a++)
            {
                if (!Win && !Lose)
                    Special[a].Position.X -= Level_Speed;

                if (Special[a].Position.X < -100)
                {
                    Special.RemoveAt(a);
                    a--;
                }
            }
        }

        void Special_Draw()
        {
            for (int a = 0; a < Special.Count; a++)
            {
                // The Type enum, cast to int, indexes image_special, and the texture centre is
                // used as the origin.
                spriteBatch.Draw(image_special[(int)Special[a].Type], Special[a].Position, null, Color.White, 0, new Vector2(image_special[(int)Special[a].Type].Width / 2, image_special[(int)Special[a].Type].Height / 2), 1f, 0, 0);
            }
        }

        /// <summary>
        /// Steps the banner through three stages. Stage 0 slides it in while Counter counts down to
        /// 0. Stage 1 holds it for Time frames while Nudge decays by 1% per frame, to about 37% of
        /// its start after 100 frames. Stage 2 slides it out while Counter counts down from
        /// Counter_Max, then deactivates it.
        /// </summary>
        void Message_Move()
        {
            if (Message.Active)
            {
                if (Message.Stage == 0)
                {
                    Message.Counter--;
                    if (Message.Counter <= 0)
                    {
                        Message.Counter = 0;
                        Message.Stage = 1;
                    }
                }
                else if (Message.Stage == 1)
                {
                    Message.Nudge *= 0.99f;

                    Message.Counter++;
                    if (Message.Counter >= Message.Time)
                    {
                        // Resetting Counter to Counter_Max makes stage 2's ratio start at 1, so
                        // the slide-out begins exactly where the hold left the banner.
                        Message.Counter = Message.Counter_Max;
                        Message.Stage = 2;
                    }
                }
                else if (Message.Stage == 2)
                {
                    Message.Counter--;
                    if (Message.Counter <= 0)
                        Message.Active = false;
                }
            }
        }

        /// <summary>
        /// Positions come from Lerp with Counter / Counter_Max. The text "controls" selects the
        /// controls picture in place of the bar and text. In stage 0, the picture and text enter
        /// from the right and the bar from the left, meeting at x = 640. With Counter_Max at 60 and
        /// Counter at 30, the picture is halfway between 640 and 1280 plus half its width. In stage
        /// 2 the ratio falls from 1 to 0, so the picture and text leave to the left and the bar to
        /// the right.
        /// </summary>
        void Message_Draw()
        {
            if (Message.Active)
            {
                if (Message.Stage == 0)
                {
                    if (Message.Text == "controls")
                        spriteBatch.Draw(image_controls, new Vector2(MathHelper.Lerp(640, 1280 + image_controls.Width / 2, Message.Counter / Message.Counter_Max), 500f), null, Color.White, 0, new Vector2(image_controls.Width / 2, image_controls.Height / 2), 1f, 0, 0);
                    else
                    {
                        spriteBatch.Draw(image_mirovia_bar, new Vector2(MathHelper.Lerp(640, 0 - image_mirovia_bar.Width, Message.Counter / Message.Counter_Max), 325), null, Color.White, 0, new Vector2(image_mirovia_bar.Width / 2, image_mirovia_bar.Height / 2), 1f, 0, 0);
                        spriteBatch.DrawString(Font, Message.Text, new Vector2(MathHelper.Lerp(640, 1280 + Font.MeasureString(Message.Text).X / 2, Message.Counter / Message.Counter_Max), 326f), Message.Colour, 0, new Vector2(Font.MeasureString(Message.Text).X / 2, Font.MeasureString(Message.Text).Y / 2), 1f, 0, 0);
                    }
                }
                else if (Message.Stage == 1)
                {
                    if (Message.Text == "controls")
                        spriteBatch.Draw(image_controls, new Vector2(640 + Message.Nudge, 500), null, Color.White, 0, new Vector2(image_controls.Width / 2, image_controls.Height / 2), 1f, 0, 0);
                    else
                    {
                        // During the hold, the bar and the text are nudged in opposite directions
                        // by the same decaying Nudge.
                        spriteBatch.Draw(image_mirovia_bar, new Vector2(640 - Message.Nudge, 325), null, Color.White, 0, new Vector2(image_mirovia_bar.Width / 2, image_mirovia_bar.Height / 2), 1f, 0, 0);
                        spriteBatch.DrawString(Font, Message.Text, new Vector2(640 + Message.Nudge, 326f), Message.Colour, 0, new Vector2(Font.MeasureString(Message.Text).X / 2, Font.MeasureString(Message.Text).Y / 2), 1f, 0, 0);
                    }
                }

                if (Message.Stage == 2)
                {
                    if (Message.Text == "controls")
                        spriteBatch.Draw(image_controls, new Vector2(MathHelper.Lerp(0 - image_controls.Width / 2, 640 + Message.Nudge, Message.Counter / Message.Counter_Max), 500), null, Color.White, 0, new Vector2(image_controls.Width / 2, image_controls.Height / 2), 1f, 0, 0);
                    else
                    {
                        spriteBatch.Draw(image_mirovia_bar, new Vector2(MathHelper.Lerp(1280 + image_mirovia_bar.Width, 640 - Message.Nudge, Message.Counter / Message.Counter_Max), 325), null, Color.White, 0, new Vector2(image_mirovia_bar.Width / 2, image_mirovia_bar.Height / 2), 1f, 0, 0);
                        spriteBatch.DrawString(Font, Message.Text, new Vector2(MathHelper.Lerp(0 - Font.MeasureString(Message.Text).X / 2, 640 + Message.Nudge, Message.Counter / Message.Counter_Max), 326f), Message.Colour, 0, new Vector2(Font.MeasureString(Message.Text).X / 2, Font.MeasureString(Message.Text).Y / 2), 1f, 0, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Faster impacts give smaller splats: Scale_Max runs from 8 at speed 0 to 4 at Max_Speed,
        /// so half of Max_Speed gives 6. Width and Height start at the texture size and are then
        /// changed on their own to make the drip.
        /// </summary>
        void Splatter_Create(Texture2D image, Vector2 position, float speed)
        {
            Splatter.Add(new splatter());
            Splatter[Splatter.Count - 1].Image = image;
            Splatter[Splatter.Count - 1].Position = position;
            Splatter[Splatter.Count - 1].Scale_Max = MathHelper.Lerp(8f, 4f, speed / Max_Speed);
            Splatter[Splatter.Count - 1].Speed = speed;
            Splatter[Splatter.Count - 1].Width = image.Width;
            Splatter[Splatter.Count - 1].Height = image.Height;
        }

        /// <summary>
        /// In stage 0, a splat grows Scale by 0.5 per frame up to Scale_Max and is clamped there,
        /// so it reaches 6 from 0 in 12 frames. In stage 1, it slides down 2 pixels per frame while
        /// Width shrinks and Height grows by 0.25 to 0.5 per frame, more for faster impacts. It is
        /// removed once Width reaches 0; a 32-pixel-wide texture at speed 0 lasts 128 frames of
        /// dripping.
        /// </summary>
        void Splatter_Move()
        {
            for (int a = 0; a < Splatter.Count; a++)
            {
                if (Splatter[a].Stage == 0)
                {
                    Splatter[a].Scale += 0.5f;

                    if (Splatter[a].Scale >= Splatter[a].Scale_Max)
                    {
                        Splatter[a].Stage = 1;
                        Splatter[a].Scale = Splatter[a].Scale_Max;
                    }
                }
                else
                {
                    Splatter[a].Position.Y += 2;

                    Splatter[a].Width -= MathHelper.Lerp(0.25f, 0.5f, Splatter[a].Speed / Max_Speed);

                    Splatter[a].Height += MathHelper.Lerp(0.25f, 0.5f, Splatter[a].Speed / Max_Speed);

                    if (Splatter[a].Width <= 0)
                    {
                        Splatter.RemoveAt(a);
                        a--;
                    }
                }
            }
        }

        /// <summary>
        /// Stage 0 scales the texture evenly about its centre. Stage 1 draws into a rectangle of
        /// Width and Height times Scale_Max, centred on Position, so the splat stretches into a
        /// drip. Both stages use a half-transparent dark red tint.
        /// </summary>
        void Splatter_Draw()
        {
            for (int a = 0; a < Splatter.Count; a++)
            {
                if (Splatter[a].Stage == 0)
                    spriteBatch.Draw(Splatter[a].Image, Splatter[a].Position, null, new Color(128, 0, 0, 128), 0, new Vector2(Splatter[a].Image.Width / 2, Splatter[a].Image.Height / 2), Splatter[a].Scale, 0, 0);
                else
                    spriteBatch.Draw(Splatter[a].Image, new Rectangle((int)(Splatter[a].Position.X - (Splatter[a].Width / 2f) * Splatter[a].Scale_Max), (int)(Splatter[a].Position.Y - (Splatter[a].Height / 2f) * Splatter[a].Scale_Max), (int)(Splatter[a].Width * Splatter[a].Scale_Max), (int)(Splatter[a].Height * Splatter[a].Scale_Max)), new Color(128, 0, 0, 128));
            }
        }

        /// <summary>
        /// Marks the level as won, which stops the scrolling in Drop_Move and Special_Move, and
        /// empties the slime and scratch lists by replacing them. It swaps the music for the win
        /// cue and silences every zombie's flamer by replacing it with an unplayed cue. It also
        /// zeroes each zombie's Spawn_Timer and Hit.
        /// </summary>
        void Win_Level()
        {
            Win = true;

            Slime = new List<slime>();
            Scratch = new List<scratch>();

            // The old music cue is stopped before the field is reassigned; otherwise it would go
            // on playing with no reference left to stop it.
            Music.Stop(AudioStopOptions.Immediate);
            Music = MySoundBank.GetCue("music_winlevel");

            for (int a = 0; a < Zombie.Count; a++)
            {
                Zombie[a].Flamer.Stop(AudioStopOptions.Immediate);
                Zombie[a].Flamer = MySoundBank.GetCue("flamer");

                Zombie[a].Spawn_Timer = 0;
                Zombie[a].Hit = 0;
            }

            Music.Play();

            // A trial game goes no further than its first level, so its win is the trial's end:
            // the unlock screen shows instead of going on.
            if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode)
                Unlock_Game = true;
        }

        /// <summary>
        /// Handles pause, unpause, video volume and quit for one player's pad. Every button acts
        /// only on the frame it goes down after being released, tracked by that zombie's *_Pressed
        /// flags, so holding a button fires once. Control is a shared field and is overwritten on
        /// each call.
        /// </summary>
        void Control_Pause_Exit(int player)
        {
            Control = GamePad.GetState((PlayerIndex)Zombie[player].Pad);

            if (!Pause)
            {
                if (Control.Buttons.Start == ButtonState.Released)
                    Zombie[player].Start_Pressed = false;
                if (Control.Buttons.Start == ButtonState.Pressed && !Zombie[player].Start_Pressed)
                {
                    Pause_Game();
                    MySoundBank.PlayCue("click");
                    video_player.Play(video);
                    Zombie[player].Start_Pressed = true;
                }
            }
            else
            {
                if (Control.Buttons.Start == ButtonState.Released)
                    Zombie[player].Start_Pressed = false;
                if (Control.Buttons.B == ButtonState.Released)
                    Zombie[player].B_Pressed = false;
                if (Control.Buttons.A == ButtonState.Released)
                    Zombie[player].A_Pressed = false;

                // Start and B both resume. Both flags are set, so holding either does not pause
                // again on the next frame. A is checked only when neither Start nor B is down.
                if (Control.Buttons.Start == ButtonState.Pressed || Control.Buttons.B == ButtonState.Pressed)
                {
                    if (!Zombie[player].Start_Pressed && !Zombie[player].B_Pressed)
                    {
                        UnPause_Game();
                        MySoundBank.PlayCue("click");
                        Zombie[player].Start_Pressed = true;
                        Zombie[player].B_Pressed = true;
                    }
                }
                else if (Control.Buttons.A == ButtonState.Pressed)
                {
                    if (!Zombie[player].A_Pressed)
                    {
                        // Volume is compared with exactly 1, so any other value turns the sound
                        // back up to 1 and only 1 mutes it.
                        if (video_player.Volume == 1f)
                            video_player.Volume = 0f;
                        else
                            video_player.Volume = 1f;

                        MySoundBank.PlayCue("click");
                        Zombie[player].A_Pressed = true;
                    }
                }

                // Pause_Counter cycles through 0 to 30 while paused, wrapping back to 0 on its
                // thirty-first step.
                Pause_Counter++;
                if (Pause_Counter > 30)
                    Pause_Counter = 0;
            }

            if (Control.Buttons.Back == ButtonState.Released)
                Zombie[player].Back_Pressed = false;

            // Back works whether paused or not. Besides this player's flag, it sets the shared
            // Back_Pressed.
            if (Control.Buttons.Back == ButtonState.Pressed && !Zombie[player].Back_Pressed)
            {
                Error_Call((PlayerIndex)Zombie[player].Pad, "WARNING", "QUIT GAME?", new List<string>() { "Keep Playing", "Return To Title Screen" }, MessageBoxIcon.Warning);
                MySoundBank.PlayCue("click");
                Zombie[player].Back_Pressed = true;
                Back_Pressed = true;
            }
        }

        /// <summary>
        /// Reads the given player's pad and acts on a fresh X press. Because a press marks both
        /// heroes' X_Pressed, a second call for the other player in the same frame does nothing.
        /// </summary>
        void Control_Ending(int player)
        {
            Control = GamePad.GetState((PlayerIndex)Zombie[player].Pad);
            if (Control.Buttons.X == ButtonState.Released)
                Zombie[player].X_Pressed = false;

            if (Control.Buttons.X == ButtonState.Pressed && !Zombie[player].X_Pressed)
            {
                // X leaves the ending for the title, starts the name entry after a game over, or
                // goes on from a won level: to the next, or after the ninth (Level 8) to the
                // ending.
                if (End) FadeTo(state.Title);
                else if (Lose) Highscores_Name_Entry();
                else if (Level < 8) FadeTo(state.Play);
                else End = true;
                // The shared X_Pressed is set too, and both players' own flags keep this press
                // from also leaving the ending it has just begun.
                X_Pressed = true;
                Zombie[Player1].X_Pressed = true;
                if (Player2 != -1) Zombie[Player2].X_Pressed = true;
            }
        }

        /// <summary>
        /// Builds the extra-life banner for the hero whose zombie index is given; any index other
        /// than Player1 writes Player2's text. The count is padded to two digits: for 7, one
        /// character is cut from "00" and "7" appended, giving "07"; for 12, both are cut, giving
        /// "12". This works for counts of one or two digits.
        /// </summary>
        void Update_To_Kill(int player)
        {
            string count;
            if (player == Player1)
                count = Player1_To_Kill.ToString();
            else
                count = Player2_To_Kill.ToString();
            string display = "00";
            display = display.Remove(display.Length - count.Length, count.Length);
            display += count;
            if (player == Player1)
                Player1_To_Kill_Display = "EXTRA LIFE IN " + display + " ZOMBIES";
            else
                Player2_To_Kill_Display = "EXTRA LIFE IN " + display + " ZOMBIES";
        }

        /// <summary>
        /// Applies damage to hero z, given as a zombie index, and ends the current kill chain. A
        /// fatal hit clamps Life to 0 and starts dying. An earlier hit only sets Hit for the
        /// knockback. Big_Hit, "ouch" and "bite" apply on every call, fatal or not.
        /// </summary>
        void Hero_Damage(int z, int damage, int hit, bool big_hit)
        {
            Zombie[z].Life -= damage;
            // Any hurt hero breaks the kill chain (CHAIN in the highscore table).
            Chain = 0;

            if (Zombie[z].Life <= 0f)
            {
                Zombie[z].Life = 0f;
                Zombie[z].Is_Dying = true;

                // A dying hero lets go of the drop it was taking, so Drop_Move scrolls that drop
                // again and no longer holds back the removal of picked-up drops. The index is
                // valid only because Drop_Move keeps Zombie.Drop in step with removals.
                if (Zombie[z].Is_Picking_Up_Drop)
                    Drop[Zombie[z].Drop].Being_Picked_Up = false;

                if (z == Player1)
                {
                    // A death voice plays only when GetRandomInteger(0, 1) returns something other
                    // than 0. Player1 uses "deathhero2" and Player2 uses "deathhero1", and the
                    // VO_Death flags record which case happened.
                    if (MyMath.GetRandomInteger(0, 1) == 0)
                        Player1_VO_Death = false;
                    else
                    {
                        Player1_VO_Death = true;
                        Zombie[z].Voice.Stop(AudioStopOptions.Immediate);
                        Zombie[z].Voice = MySoundBank.GetCue("deathhero2");
                        Zombie[z].Voice.Play();
                    }
                }

                if (z == Player2)
                {
                    if (MyMath.GetRandomInteger(0, 1) == 0)
                        Player2_VO_Death = false;
                    else
                    {
                        Player2_VO_Death = true;
                        Zombie[z].Voice.Stop(AudioStopOptions.Immediate);
                        Zombie[z].Voice = MySoundBank.GetCue("deathhero1");
                        Zombie[z].Voice.Play();
                    }
                }
            }
            else
                Zombie[z].Hit = hit;

            Zombie[z].Big_Hit = big_hit;

            MySoundBank.PlayCue("ouch");
            MySoundBank.PlayCue("bite");
        }

        /// <summary>
        /// Only the primary pad can leave the high-score screen. A fresh press of Back or B fades
        /// to the title, but only while no save is pending, since SaveGameRequested must be 0.
        /// </summary>
        void Highscores_Nav()
        {
            Control = GamePad.GetState((PlayerIndex)Primary_Pad);

            if (Control.Buttons.Back == ButtonState.Released)
                Back_Pressed = false;
            if (Control.Buttons.B == ButtonState.Released)
                B_Pressed = false;

            if (SaveGameRequested == 0 && ((Control.Buttons.Back == ButtonState.Pressed && !Back_Pressed) || (Control.Buttons.B == ButtonState.Pressed && !B_Pressed)))
            {
                FadeTo(state.Title);
                MySoundBank.PlayCue("click");
                Back_Pressed = true;
                B_Pressed = true;
            }
        }

        /// <summary>
        /// Lays out three columns around x = 640. Names are right-aligned to 540 through a
        /// full-width origin, scores are centred on 640 and chains are left-aligned from 740. Rows
        /// sit 42 pixels apart from y = 255, so row 3 is at 381. Vertical origins use the height of
        /// "0", so all rows line up whatever the text.
        /// </summary>
        void Highscores_Draw()
        {
            spriteBatch.DrawString(Font, "NAME", new Vector2(540f, 213f), new Color(128, 0, 0), 0, new Vector2(Font.MeasureString("NAME").X, Font.MeasureString("0").Y / 2), 0.6f, 0, 0);
            spriteBatch.DrawString(Font, "SCORE", new Vector2(640f, 213f), new Color(128, 0, 0), 0, new Vector2(Font.MeasureString("SCORE").X / 2, Font.MeasureString("0").Y / 2), 0.6f, 0, 0);
            spriteBatch.DrawString(Font, "CHAIN", new Vector2(740f, 213f), new Color(128, 0, 0), 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.6f, 0, 0);

            for (int a = 0; a < Highscore.Score.Length; a++)
            {
                // Each name row has its own scale taken from Highscore.Scale. The score column
                // shows the preformatted Highscore.Display strings, while the chain column prints
                // Score2 directly.
                spriteBatch.DrawString(Font, Highscore.Score[a].Name, new Vector2(540f, (a * 42) + 255), Color.White, 0, new Vector2(Font.MeasureString(Highscore.Score[a].Name).X, Font.MeasureString("0").Y / 2), Highscore.Scale[a], 0, 0);
                spriteBatch.DrawString(Font, Highscore.Display[a], new Vector2(640f, (a * 42) + 255), Color.White, 0, new Vector2(Font.MeasureString(Highscore.Display[a]).X / 2, Font.MeasureString("0").Y / 2), 0.75f, 0, 0);
                spriteBatch.DrawString(Font, Highscore.Score[a].Score2.ToString(), new Vector2(740f, (a * 42) + 255), Color.White, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.75f, 0, 0);
            }

            // The Back prompt is hidden while a save is pending, matching the guard in
            // Highscores_Nav. The icon's right edge sits at x = 1152, and the label ends 5 pixels
            // left of the icon at 0.75 scale.
            if (SaveGameRequested == 0)
            {
                spriteBatch.Draw(image_control_back, new Vector2(1152 - image_control_back.Width, 648 - image_control_back.Height / 2), null, Color.White, 0, new Vector2(0, image_control_back.Height / 2), 1f, 0, 0);
                spriteBatch.DrawString(Font, "BACK", new Vector2(1152 - image_control_back.Width - 5 - (Font.MeasureString("BACK").X * 0.75f), 648 - image_control_back.Height / 2 + 2), Color.White, 0, new Vector2(0, Font.MeasureString("0").Y / 2), 0.75f, 0, 0);
            }
        }
    }
}
