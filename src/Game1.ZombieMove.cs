using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Outbreak_On_Uranus
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// Runs every unpaused frame of play, after the bullets, flames, scratches and slime have
        /// moved. Every entry of Zombie gets its timers, blood and help marker; then the players
        /// take their pads and the enemies walk and attack, and the dying tip over. Dead enemies
        /// are taken out and the list is sorted last, so no index changes mid-frame.
        /// </summary>
        void Zombie_Move()
        {
            for (int a = 0; a < Zombie.Count; a++)
            {
                Zombie[a].Old_Position = Zombie[a].Position;

                Blood_Move(a);

                // Reload counts down before the trigger is read, so a gun with Reload 1 (the
                // flamer) fires every frame and one with Reload 10 every tenth.
                if (Zombie[a].Reload > 0)
                    Zombie[a].Reload--;
                if (Zombie[a].Shake > 0)
                    Zombie[a].Shake--;
                if (Zombie[a].Invincible_Shake > 0)
                    Zombie[a].Invincible_Shake--;
                if (Zombie[a].Double_Damage_Counter > 0)
                    Zombie[a].Double_Damage_Counter--;
                if (Zombie[a].Invincible_Counter > 0)
                {
                    Zombie[a].Invincible_Counter--;
                    Zombie[a].Invincible_Rot = (Zombie[a].Invincible_Rot + 5) % 360;
                }

                // After a respawn the player is unhittable while Spawn_Timer runs; Spawn_Flash
                // cycles 0 to 5 and Zombie_Draw shows the frames below 3.
                if (Zombie[a].Spawn_Timer > 0)
                {
                    Zombie[a].Spawn_Timer--;
                    Zombie[a].Spawn_Flash = (Zombie[a].Spawn_Flash + 1) % 6;
                }

                if (Zombie[a].Show_Help)
                {
                    Zombie[a].Help_Rot = (Zombie[a].Help_Rot + 5) % 360;
                    Zombie[a].Help--;
                    if (Zombie[a].Help <= 0)
                        Zombie[a].Show_Help = false;
                }

                if (Zombie[a].Is_Dying || Zombie[a].Is_Dead)
                    Zombie_Dying(a);
                else if (Zombie[a].Is_Player)
                {
                    // A won level stops the players where they stand, clapping.
                    if (Win)
                    {
                        Zombie[a].Clap_Counter++;
                        if (Zombie[a].Clap_Counter >= 10)
                        {
                            Zombie[a].Clap_Counter = 0;
                            Zombie[a].Clap = !Zombie[a].Clap;
                        }
                    }
                    else
                        Zombie_Control(a);
                }
                else
                    Zombie_Enemy(a);

                // Hit is the knockback of a zombie and the hurt pose of a player (Big_Hit picks
                // the big one); both wear off a step a frame.
                if (Zombie[a].Hit > 0)
                {
                    Zombie[a].Hit--;
                    if (Zombie[a].Hit <= 0)
                    {
                        Zombie[a].Hit = 0;
                        Zombie[a].Big_Hit = false;
                    }
                }

                // Anyone who moved up or down may now have to be drawn in front of or behind
                // another.
                if (Zombie[a].Position.Y != Zombie[a].Old_Position.Y)
                    Sort = true;
            }

            // The game is lost when every player is down for good.
            if (!Win && !Lose && Player1_Final_Dead && (Player2 == -1 || Player2_Final_Dead))
                Lose = true;

            // Only enemies are ever removed. Player1 and Player2 are the only indexes into Zombie
            // that other code keeps (bullets and flames hold a player number, 0 or 1, instead).
            for (int a = 0; a < Zombie.Count; a++)
            {
                if (Zombie[a].Remove)
                {
                    Zombie[a].Voice.Stop(AudioStopOptions.Immediate);
                    Zombie[a].Flamer.Stop(AudioStopOptions.Immediate);
                    Zombie[a].renderTarget1.Dispose();
                    Zombie[a].renderTarget2.Dispose();
                    Zombie.RemoveAt(a);
                    if (a < Player1)
                        Player1--;
                    if (Player2 != -1 && a < Player2)
                        Player2--;
                    a--;
                }
            }

            // Lower on the screen (greater Y) draws later, so in front; equal heights go left to
            // right, so they keep one order. The players are found again by reference.
            if (Sort)
            {
                zombie One = Zombie[Player1];
                zombie Two = null;
                if (Player2 != -1)
                    Two = Zombie[Player2];
                Zombie.Sort(delegate(zombie z1, zombie z2)
                {
                    if (z1.Position.Y == z2.Position.Y)
                        return z1.Position.X.CompareTo(z2.Position.X);
                    return z1.Position.Y.CompareTo(z2.Position.Y);
                });
                Player1 = Zombie.IndexOf(One);
                if (Two != null)
                    Player2 = Zombie.IndexOf(Two);
                Sort = false;
            }
        }

        /// <summary>
        /// A living player on its own pad: the left stick moves within the band the zombies walk
        /// in and turns the player, the right trigger fires, and touching a drop or a special
        /// takes it.
        /// </summary>
        void Zombie_Control(int z)
        {
            Control = GamePad.GetState((PlayerIndex)Zombie[z].Pad);

            // Stick up is +Y, screen up is -Y. 5 pixels a frame at full tilt.
            Zombie[z].Position += new Vector2(Control.ThumbSticks.Left.X, -Control.ThumbSticks.Left.Y) * 5;
            Zombie[z].Position.X = MathHelper.Clamp(Zombie[z].Position.X, Zombie[z].Hit_Radius, 1280 - Zombie[z].Hit_Radius);
            Zombie[z].Position.Y = MathHelper.Clamp(Zombie[z].Position.Y, 157, 528);
            if (Control.ThumbSticks.Left.X > 0)
                Zombie[z].Flip = SpriteEffects.FlipHorizontally;
            else if (Control.ThumbSticks.Left.X < 0)
                Zombie[z].Flip = SpriteEffects.None;
            Zombie_Walk(z);

            bool Firing = Control.Triggers.Right > 0.5f;
            if (Firing && Zombie[z].Reload == 0)
            {
                int Gun = Zombie[z].Gun;

                // Offset2 is the muzzle from the head for a player facing left (the sprites'
                // own way); facing right mirrors it. Shots fly at head height.
                Vector2 Muzzle = Zombie[z].Position + Gun_Stats.Offset2[Gun];
                Vector2 Aim = new Vector2(-1, 0);
                if (Zombie[z].Flip == SpriteEffects.FlipHorizontally)
                {
                    Muzzle = Zombie[z].Position + new Vector2(-Gun_Stats.Offset2[Gun].X, Gun_Stats.Offset2[Gun].Y);
                    Aim = new Vector2(1, 0);
                }

                float Damage = Gun_Stats.Damage[Gun];
                if (Zombie[z].Double_Damage_Counter > 0)
                    Damage *= 2;
                int Player = 1;
                if (z == Player1)
                    Player = 0;

                // The flamer throws a flame every frame and plays its own looping cue while it
                // does; every other gun fires a bullet and plays its cue once a shot.
                if (Gun == 5)
                {
                    Fire.Add(new fire(Muzzle, Aim * Gun_Stats.Speed[Gun], Damage, Player));
                    if (Zombie[z].Flamer.IsPaused)
                        Zombie[z].Flamer.Resume();
                    else if (!Zombie[z].Flamer.IsPlaying)
                        Zombie[z].Flamer.Play();
                }
                else
                {
                    Bullet.Add(new bullet(Gun, Muzzle, Aim * Gun_Stats.Speed[Gun], Damage, Player));
                    MySoundBank.PlayCue(Gun_Stats.Sound[Gun]);
                }
                if (Gun_Stats.Flare_Scale[Gun] > 0)
                    Flare.Add(new flare(Muzzle, Gun_Stats.Flare_Scale[Gun]));

                Zombie[z].Reload = Gun_Stats.Reload[Gun];

                // Gun 0 never runs out; the others go back to it when their ammo does.
                if (Gun > 0)
                {
                    Zombie[z].Ammo--;
                    if (Zombie[z].Ammo <= 0)
                    {
                        Zombie[z].Ammo = 0;
                        Zombie[z].Gun = 0;
                    }
                }
            }
            if ((!Firing || Zombie[z].Gun != 5) && Zombie[z].Flamer.IsPlaying)
                Zombie[z].Flamer.Pause();

            // A pickup started last frame completes now. Drop_Move keeps a drop in the middle of
            // a pickup in its place, and Zombie.Drop pointing at it.
            if (Zombie[z].Is_Picking_Up_Drop)
                Zombie_Pick_Up(z);
            else
            {
                for (int a = 0; a < Drop.Count; a++)
                {
                    if (!Drop[a].Being_Picked_Up && !Drop[a].Picked_Up && Vector2.Distance(Zombie[z].Position, Drop[a].Position) < Zombie[z].Hit_Radius + image_gun[Drop[a].Gun].Width / 2)
                    {
                        Drop[a].Being_Picked_Up = true;
                        Zombie[z].Drop = a;
                        Zombie[z].Is_Picking_Up_Drop = true;
                        break;
                    }
                }
            }

            for (int a = 0; a < Special.Count; a++)
            {
                if (Vector2.Distance(Zombie[z].Position, Special[a].Position) < Zombie[z].Hit_Radius + image_special[(int)Special[a].Type].Width / 2)
                {
                    // Double damage and invincibility last 600 frames (ten seconds).
                    if (Special[a].Type == special_type.Life)
                    {
                        if (z == Player1)
                            Player1_Lives++;
                        else
                            Player2_Lives++;
                    }
                    if (Special[a].Type == special_type.Double_Damage)
                        Zombie[z].Double_Damage_Counter = 600;
                    if (Special[a].Type == special_type.Invincible)
                        Zombie[z].Invincible_Counter = 600;
                    MySoundBank.PlayCue("equip");
                    Special.RemoveAt(a);
                    a--;
                }
            }
        }

        /// <summary>
        /// A living enemy: it walks by Direction (a boss first walks on screen, then wanders
        /// within it), is knocked back by Hit, leaves the list past the far edge, scratches a
        /// player in reach and sprays slime in volleys.
        /// </summary>
        void Zombie_Enemy(int z)
        {
            if (Zombie[z].Number > 47)
            {
                if (Zombie[z].Boss_Enter)
                {
                    // Spawned at x 1452, it walks left until it is wholly on screen.
                    Zombie[z].Position += Zombie[z].Direction;
                    if (Zombie[z].Position.X <= 1280 - Zombie[z].Hit_Radius)
                        Zombie[z].Boss_Enter = false;
                }
                else if (!Zombie[z].Boss_Is_Spraying)
                {
                    // Boss_Move counts down to a new heading, every one to three seconds. The
                    // boss stands still while it sprays.
                    Zombie[z].Boss_Move--;
                    if (Zombie[z].Boss_Move <= 0)
                    {
                        Zombie[z].Boss_Move = MyMath.GetRandomInteger(60, 180);
                        Zombie[z].Direction = MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * Zombie[z].Speed;
                    }
                    Zombie[z].Position += Zombie[z].Direction;
                }
            }
            else
                Zombie[z].Position += Zombie[z].Direction;

            // A hit pushes the zombie the way the shot flew, less each frame as Hit wears off.
            if (Zombie[z].Hit > 0)
            {
                if (Zombie[z].Hit_Right)
                    Zombie[z].Position.X += Zombie[z].Hit;
                else
                    Zombie[z].Position.X -= Zombie[z].Hit;
            }

            // Once on screen a boss stays there, turning back from each edge of the band.
            if (Zombie[z].Number > 47 && !Zombie[z].Boss_Enter)
            {
                if (Zombie[z].Position.X < Zombie[z].Hit_Radius || Zombie[z].Position.X > 1280 - Zombie[z].Hit_Radius)
                    Zombie[z].Direction.X = -Zombie[z].Direction.X;
                if (Zombie[z].Position.Y < 157 || Zombie[z].Position.Y > 528)
                    Zombie[z].Direction.Y = -Zombie[z].Direction.Y;
                Zombie[z].Position.X = MathHelper.Clamp(Zombie[z].Position.X, Zombie[z].Hit_Radius, 1280 - Zombie[z].Hit_Radius);
                Zombie[z].Position.Y = MathHelper.Clamp(Zombie[z].Position.Y, 157, 528);
            }

            // Unflipped sprites face left.
            if (Zombie[z].Direction.X > 0)
                Zombie[z].Flip = SpriteEffects.FlipHorizontally;
            else if (Zombie[z].Direction.X < 0)
                Zombie[z].Flip = SpriteEffects.None;
            Zombie_Walk(z);

            // Zombies come in at x -86 or 1366; one that walks out past the other side is gone.
            if (Zombie[z].Number < 48 && ((Zombie[z].Direction.X > 0 && Zombie[z].Position.X > 1366) || (Zombie[z].Direction.X < 0 && Zombie[z].Position.X < -86)))
                Zombie[z].Remove = true;

            // A won level has no more attacks (Win_Level clears the slime and scratches).
            if (Win)
                return;

            // Scratch_Counter counts down the Scratch_Max frames between scratches.
            if (Zombie[z].Scratch_Counter > 0)
                Zombie[z].Scratch_Counter--;
            else
            {
                for (int a = 0; a < Zombie.Count; a++)
                {
                    float Reach = Vector2.Distance(Zombie[z].Position, Zombie[a].Position);
                    if (Zombie[a].Is_Player && !Zombie[a].Is_Dying && !Zombie[a].Is_Dead && Zombie[a].Spawn_Timer == 0 && Reach > 0 && Reach < Zombie[z].Hit_Radius + Zombie[a].Hit_Radius)
                    {
                        // The claw reaches the player's place in the scratch's five frames, so a
                        // player who steps away in time is missed.
                        Scratch.Add(new scratch(Zombie[z].Position, MyMath.PointTo(Zombie[z].Position, Zombie[a].Position), (int)(Reach / 5)));
                        Zombie[z].Scratch_Counter = Zombie[z].Scratch_Max;
                        break;
                    }
                }
            }

            // Slime: Slime_Counter delays the first volley, Slime_Spray_Delay counts down between
            // volleys and Slime_Shot_Delay between the shots of one (all in one frame when its
            // maximum is 0). Boss_Is_Spraying holds while a volley runs. A boss waits until it is
            // on screen (Boss_Enter starts true for every zombie, but only bosses clear it).
            if (Zombie[z].Can_Slime && (Zombie[z].Number < 48 || !Zombie[z].Boss_Enter))
            {
                if (Zombie[z].Slime_Counter > 0)
                    Zombie[z].Slime_Counter--;
                else if (Zombie[z].Slime_Spray_Delay > 0)
                    Zombie[z].Slime_Spray_Delay--;
                else
                {
                    Zombie[z].Boss_Is_Spraying = true;
                    Zombie[z].Slime_Shot_Delay--;
                    while (Zombie[z].Slime_Shot_Delay <= 0 && Zombie[z].Slime_Spray_Delay <= 0)
                    {
                        // Angles are in degrees for a zombie facing right (0 up, 90 right, 180
                        // down); facing left mirrors them. Auto_Aim types aim at the nearest
                        // living player instead.
                        float Angle = Zombie[z].Slime_Angle_Start + Zombie[z].Shots * Zombie[z].Slime_Angle_Inc;
                        if (Zombie[z].Flip != SpriteEffects.FlipHorizontally)
                            Angle = 360 - Angle;
                        Vector2 V = MyMath.GetVector(MathHelper.ToRadians(Angle));
                        if (Zombie[z].Auto_Aim)
                        {
                            float Nearest = float.MaxValue;
                            for (int a = 0; a < Zombie.Count; a++)
                            {
                                float Reach = Vector2.Distance(Zombie[z].Position, Zombie[a].Position);
                                if (Zombie[a].Is_Player && !Zombie[a].Is_Dying && !Zombie[a].Is_Dead && Reach > 0 && Reach < Nearest)
                                {
                                    Nearest = Reach;
                                    V = MyMath.PointTo(Zombie[z].Position, Zombie[a].Position);
                                }
                            }
                        }
                        Slime.Add(new slime(Zombie[z].Slime_Number, Zombie[z].Position + V * Zombie[z].Slime_Offset, V, Zombie[z].Slime_Speed));

                        Zombie[z].Shots++;
                        Zombie[z].Slime_Shot_Delay = Zombie[z].Slime_Shot_Delay_Max;
                        if (Zombie[z].Shots >= Zombie[z].Slime_Shots_Max)
                        {
                            Zombie[z].Shots = 0;
                            Zombie[z].Slime_Spray_Delay = Zombie[z].Slime_Spray_Delay_Max;
                            Zombie[z].Boss_Is_Spraying = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Once Is_Dying is set the body tips over, 3 degrees a frame, away from the last hit,
        /// and at 90 it is Is_Dead. It lies for Death_Wait frames; then a player comes back while
        /// that player's lives last, and an enemy fades out over Death_Counter and is removed.
        /// </summary>
        void Zombie_Dying(int z)
        {
            if (Zombie[z].Is_Player && Zombie[z].Flamer.IsPlaying)
                Zombie[z].Flamer.Pause();

            if (!Zombie[z].Is_Dead)
            {
                if (Zombie[z].Hit_Right)
                    Zombie[z].Rotation += 3;
                else
                    Zombie[z].Rotation -= 3;
                if (Math.Abs(Zombie[z].Rotation) >= 90)
                {
                    Zombie[z].Rotation = Math.Sign(Zombie[z].Rotation) * 90;
                    Zombie[z].Is_Dead = true;
                }
            }
            else if (Zombie[z].Death_Wait > 0)
                Zombie[z].Death_Wait--;
            else if (Zombie[z].Is_Player)
            {
                if ((z == Player1 && Player1_Lives > 0) || (z == Player2 && Player2_Lives > 0))
                {
                    if (z == Player1)
                        Player1_Lives--;
                    else
                        Player2_Lives--;

                    // Back whole where it fell, with gun 0 and no wounds (Wounded redraws the
                    // face), flashing and unhittable for three seconds.
                    Zombie[z].Is_Dying = false;
                    Zombie[z].Is_Dead = false;
                    Zombie[z].Rotation = 0;
                    Zombie[z].Life = Zombie[z].Life_Max;
                    Zombie[z].Gun = 0;
                    Zombie[z].Ammo = 0;
                    Zombie[z].Reload = 0;
                    Zombie[z].Is_Picking_Up_Drop = false;
                    Zombie[z].Wound.Clear();
                    Zombie[z].Wounded = true;
                    Zombie[z].Death_Wait = 120;
                    Zombie[z].Spawn_Timer = 180;
                    Zombie[z].Spawn_Flash = 0;
                }
                else if (z == Player1)
                    Player1_Final_Dead = true;
                else
                    Player2_Final_Dead = true;
            }
            else
            {
                Zombie[z].Death_Counter--;
                if (Zombie[z].Death_Counter <= 0)
                    Zombie[z].Remove = true;
            }
        }
    }
}
