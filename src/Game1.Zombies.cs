/*
 * Game1 code that runs the zombie side of play: a per-tick spawner for zombies, the boss, drops
 * and specials, plus drawing each player's gun, walk-frame toggling, picking up drops and moving
 * and drawing blood particles. The methods share the Zombie list and its index z, the Stream
 * counters, Drop, Special, Help_Counter, Message and Music. Zombie_Stream appends zombies and
 * fills in their render targets, sound cues and Final image right after construction.
 * Zombie_Pick_Up expects Zombie[z].Drop to be a valid index into Drop.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using Microsoft.Xna.Framework;

namespace Outbreak_On_Uranus
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Draws the gun only for a player zombie that is neither dying nor dead, and only before
        /// the level is won. Most of the animation is driven by the fraction
        /// Reload/Gun_Stats.Reload[Gun]. For example, with a stat of 20 and Reload at 10, the gun
        /// is pushed back half of R_Dis: toward negative X when facing left (FlipHorizontally) and
        /// positive X otherwise.
        /// </summary>
        void Zombie_Draw_Gun(int z)
        {
            if(Zombie[z].Is_Player==true && Zombie[z].Is_Dying==false && Zombie[z].Is_Dead==false && Win==false)
            {
                // Under double damage the gun is tinted red and jitters by a fresh
                // GetRandomInteger(-2,2) offset on each axis every frame, unless Unlock_Game is
                // set.
                if(Zombie[z].Double_Damage_Counter>0)
                {
                    if(Unlock_Game==false)
                        Gun_Shake=new Vector2(MyMath.GetRandomInteger(-2,2),MyMath.GetRandomInteger(-2,2));
                    else
                        Gun_Shake=Vector2.Zero;
                    Gun_Colour=Color.Red;
                }
                else
                {
                    Gun_Shake=Vector2.Zero;
                    Gun_Colour=Color.White;
                }
                // Gun 6 draws image_bullet[6] as an overlay. Its alpha fades from 255 to 0 and it
                // tilts up to 45 degrees as Reload rises. Its flip is the opposite of the
                // zombie's. This is a separate if, so gun 6 also falls through to the final else
                // branch and gets the plain image_gun draw.
                if(Zombie[z].Gun==6)
                {
                    if(Zombie[z].Flip==SpriteEffects.FlipHorizontally)
                        spriteBatch.Draw(image_bullet[6],Zombie[z].Position+Gun_Shake+new Vector2(MathHelper.Lerp(0,-Gun_Stats.R_Dis[Zombie[z].Gun],(float)Zombie[z].Reload/Gun_Stats.Reload[Zombie[z].Gun]),0),null,new Color(255,255,255,(int)MathHelper.Lerp(255,0,(float)Zombie[z].Reload/Gun_Stats.Reload[Zombie[z].Gun])),MathHelper.ToRadians(MathHelper.Lerp(0,45,(float)Zombie[z].Reload/Gun_Stats.Reload[Zombie[z].Gun])),new Vector2(image_bullet[6].Width/2,image_bullet[6].Height/2)+new Vector2(-Gun_Stats.Offset[Zombie[z].Gun].X,-Gun_Stats.Offset[Zombie[z].Gun].Y-13),1,SpriteEffects.None,0);
                    else
                        spriteBatch.Draw(image_bullet[6],Zombie[z].Position+Gun_Shake+new Vector2(MathHelper.Lerp(0,Gun_Stats.R_Dis[Zombie[z].Gun],(float)Zombie[z].Reload/Gun_Stats.Reload[Zombie[z].Gun]),0),null,new Color(255,255,255,(int)MathHelper.Lerp(255,0,(float)Zombie[z].Reload/Gun_Stats.Reload[Zombie[z].Gun])),MathHelper.ToRadians(MathHelper.Lerp(0,-45,(float)Zombie[z].Reload/Gun_Stats.Reload[Zombie[z].Gun])),new Vector2(image_bullet[6].Width/2,image_bullet[6].Height/2)+new Vector2(Gun_Stats.Offset[Zombie[z].Gun].X,-Gun_Stats.Offset[Zombie[z].Gun].Y-13),1,SpriteEffects.FlipHorizontally,0);
                }
                // Guns 1, 3 and 4 apply Offset to the position instead of the origin, so they
                // rotate about their image centre. Gun 1 spins a full turn over the first half of
                // the reload. With a stat of 30, Reload 0 gives 0°, 7.5 gives 180°, and 15 or more
                // clamps to 360°, which looks upright again.
                if(Zombie[z].Gun==1)
                {
                    if(Zombie[z].Flip==SpriteEffects.FlipHorizontally)
                        spriteBatch.Draw(image_gun[Zombie[z].Gun],Zombie[z].Position+Gun_Shake+new Vector2(MathHelper.Lerp(0,-Gun_Stats.R_Dis[Zombie[z].Gun],(float)Zombie[z].Reload/Gun_Stats.Reload[Zombie[z].Gun]),0)-new Vector2(-Gun_Stats.Offset[Zombie[z].Gun].X,-Gun_Stats.Offset[Zombie[z].Gun].Y),null,Gun_Colour,MathHelper.ToRadians(MathHelper.Lerp(0,360,MathHelper.Clamp(Zombie[z].Reload,0,Gun_Stats.Reload[Zombie[z].Gun]/2)/(Gun_Stats.Reload[Zombie[z].Gun]/2))),new Vector2(image_gun[Zombie[z].Gun].Width/2,image_gun[Zombie[z].Gun].Height/2),1,Zombie[z].Flip,0);
                    else
                        spriteBatch.Draw(image_gun[Zombie[z].Gun],Zombie[z].Position+Gun_Shake+new Vector2(MathHelper.Lerp(0,Gun_Stats.R_Dis[Zombie[z].Gun],(float)Zombie[z].Reload/Gun_Stats.Reload[Zombie[z].Gun]),0)-new Vector2(Gun_Stats.Offset[Zombie[z].Gun].X,-Gun_Stats.Offset[Zombie[z].Gun].Y),null,Gun_Colour,MathHelper.ToRadians(MathHelper.Lerp(0,-360,MathHelper.Clamp(Zombie[z].Reload,0,Gun_Stats.Reload[Zombie[z].Gun]/2)/(Gun_Stats.Reload[Zombie[z].Gun]/2))),new Vector2(image_gun[Zombie[z].Gun].Width/2,image_gun[Zombie[z].Gun].Height/2),1,Zombie[z].Flip,0);
                }
                else
                    if(Zombie[z].Gun==3)
                {
                    // Gun 3 uses the sine of a 0–180° sweep as its angle in radians. The tilt
                    // peaks at 1 radian when Reload is a quarter of the stat, then returns to 0 at
                    // half. With a stat of 40, Reload 10 gives 1 radian and Reload 20 gives 0. The
                    // sign flips with facing.
                    if(Zombie[z].Flip==SpriteEffects.FlipHorizontally)
                        spriteBatch.Draw(image_gun[Zombie[z].Gun],Zombie[z].Position+Gun_Shake+new Vector2(MathHelper.Lerp(0,-Gun_Stats.R_Dis[Zombie[z].Gun],(float)Zombie[z].Reload/Gun_Stats.Reload[Zombie[z].Gun]),0)-new Vector2(-Gun_Stats.Offset[Zombie[z].Gun].X,-Gun_Stats.Offset[Zombie[z].Gun].Y),null,Gun_Colour,(float)Math.Sin(MathHelper.ToRadians(MathHelper.Lerp(0,180,MathHelper.Clamp(Zombie[z].Reload,0,Gun_Stats.Reload[Zombie[z].Gun]/2)/(Gun_Stats.Reload[Zombie[z].Gun]/2)))),new Vector2(image_gun[Zombie[z].Gun].Width/2,image_gun[Zombie[z].Gun].Height/2),1,Zombie[z].Flip,0);
                    else
                        spriteBatch.Draw(image_gun[Zombie[z].Gun],Zombie[z].Position+Gun_Shake+new Vector2(MathHelper.Lerp(0,Gun_Stats.R_Dis[Zombie[z].Gun],(float)Zombie[z].Reload/Gun_Stats.Reload[Zombie[z].Gun]),0)-new Vector2(Gun_Stats.Offset[Zombie[z].Gun].X,-Gun_Stats.Offset[Zombie[z].Gun].Y),null,Gun_Colour,-(float)Math.Sin(MathHelper.ToRadians(MathHelper.Lerp(0,180,MathHelper.Clamp(Zombie[z].Reload,0,Gun_Stats.Reload[Zombie[z].Gun]/2)/(Gun_Stats.Reload[Zombie[z].Gun]/2)))),new Vector2(image_gun[Zombie[z].Gun].Width/2,image_gun[Zombie[z].Gun].Height/2),1,Zombie[z].Flip,0);
                }
                else
                    if(Zombie[z].Gun==4)
                {
                    // Gun 4 tilts linearly over the whole reload, to -20° when facing left and
                    // +20° when facing right.
                    if(Zombie[z].Flip==SpriteEffects.FlipHorizontally)
                        spriteBatch.Draw(image_gun[Zombie[z].Gun],Zombie[z].Position+Gun_Shake+new Vector2(MathHelper.Lerp(0,-Gun_Stats.R_Dis[Zombie[z].Gun],(float)Zombie[z].Reload/Gun_Stats.Reload[Zombie[z].Gun]),0)-new Vector2(-Gun_Stats.Offset[Zombie[z].Gun].X,-Gun_Stats.Offset[Zombie[z].Gun].Y),null,Gun_Colour,MathHelper.ToRadians(MathHelper.Lerp(0,-20,(float)Zombie[z].Reload/Gun_Stats.Reload[Zombie[z].Gun])),new Vector2(image_gun[Zombie[z].Gun].Width/2,image_gun[Zombie[z].Gun].Height/2),1,Zombie[z].Flip,0);
                    else
                        spriteBatch.Draw(image_gun[Zombie[z].Gun],Zombie[z].Position+Gun_Shake+new Vector2(MathHelper.Lerp(0,Gun_Stats.R_Dis[Zombie[z].Gun],(float)Zombie[z].Reload/Gun_Stats.Reload[Zombie[z].Gun]),0)-new Vector2(Gun_Stats.Offset[Zombie[z].Gun].X,-Gun_Stats.Offset[Zombie[z].Gun].Y),null,Gun_Colour,MathHelper.ToRadians(MathHelper.Lerp(0,20,(float)Zombie[z].Reload/Gun_Stats.Reload[Zombie[z].Gun])),new Vector2(image_gun[Zombie[z].Gun].Width/2,image_gun[Zombie[z].Gun].Height/2),1,Zombie[z].Flip,0);
                }
                else
                {   
                    // All other guns only slide back with no rotation. Here Offset is folded into
                    // the origin rather than the position.
                    if(Zombie[z].Flip==SpriteEffects.FlipHorizontally)
                        spriteBatch.Draw(image_gun[Zombie[z].Gun],Zombie[z].Position+Gun_Shake+new Vector2(MathHelper.Lerp(0,-Gun_Stats.R_Dis[Zombie[z].Gun],(float)Zombie[z].Reload/Gun_Stats.Reload[Zombie[z].Gun]),0),null,Gun_Colour,0,new Vector2(image_gun[Zombie[z].Gun].Width/2,image_gun[Zombie[z].Gun].Height/2)+new Vector2(-Gun_Stats.Offset[Zombie[z].Gun].X,-Gun_Stats.Offset[Zombie[z].Gun].Y),1,Zombie[z].Flip,0);
                    else
                        spriteBatch.Draw(image_gun[Zombie[z].Gun],Zombie[z].Position+Gun_Shake+new Vector2(MathHelper.Lerp(0,Gun_Stats.R_Dis[Zombie[z].Gun],(float)Zombie[z].Reload/Gun_Stats.Reload[Zombie[z].Gun]),0),null,Gun_Colour,0,new Vector2(image_gun[Zombie[z].Gun].Width/2,image_gun[Zombie[z].Gun].Height/2)+new Vector2(Gun_Stats.Offset[Zombie[z].Gun].X,-Gun_Stats.Offset[Zombie[z].Gun].Y),1,Zombie[z].Flip,0);
                }
            }
            // Help icons sit outside the gun condition, so they draw for any zombie with
            // Show_Help, whatever its state. Help_Rot is kept in degrees. A player shows the
            // protect icon over the spinning one, and others show the shoot icon.
            if(Zombie[z].Show_Help==true)
            {
                if(Zombie[z].Is_Player==true)
                {
                    spriteBatch.Draw(image_shoot_head2,new Vector2(Zombie[z].Position.X,Zombie[z].Position.Y),null,Color.White,MathHelper.ToRadians(Zombie[z].Help_Rot),new Vector2(image_shoot_head2.Width/2,image_shoot_head2.Height/2),1,SpriteEffects.None,0);
                    spriteBatch.Draw(image_protect_head,new Vector2(Zombie[z].Position.X,Zombie[z].Position.Y),null,Color.White,0,new Vector2(image_protect_head.Width/2,image_protect_head.Height/2),1,SpriteEffects.None,0);
                }
                else
                {
                    spriteBatch.Draw(image_shoot_head2,new Vector2(Zombie[z].Position.X,Zombie[z].Position.Y),null,Color.White,MathHelper.ToRadians(Zombie[z].Help_Rot),new Vector2(image_shoot_head2.Width/2,image_shoot_head2.Height/2),1,SpriteEffects.None,0);
                    spriteBatch.Draw(image_shoot_head,new Vector2(Zombie[z].Position.X,Zombie[z].Position.Y),null,Color.White,0,new Vector2(image_shoot_head.Width/2,image_shoot_head.Height/2),1,SpriteEffects.None,0);
                }
            }
        }
        /// <summary>
        /// Toggles the two walk frames based on distance moved, plus one per call. A standing
        /// zombie therefore still flips Walk12 every 50 calls. A zombie moving 4 pixels per call
        /// gains 5 per call and flips every 10 calls. Any excess over 50 is discarded on reset.
        /// </summary>
        void Zombie_Walk(int z)
        {       
            Zombie[z].Distance+=Vector2.Distance(Zombie[z].Old_Position,Zombie[z].Position);           
            Zombie[z].Distance++;
            if(Zombie[z].Distance>=50)
            {
                Zombie[z].Distance=0;
                Zombie[z].Walk12=!Zombie[z].Walk12;
            }
        }
        /// <summary>
        /// Runs once per tick. Nothing spawns after a loss, and while a Message is active every
        /// counter here is frozen, drops included. All zombie releasing sits inside
        /// Boss_Counter&gt;0, so once the boss arrives the normal stream stops.
        /// </summary>
        void Zombie_Stream()
        {
            if(Lose==false)
            {
                if(Message.Active==false)
                {
                    if(Stream.Boss_Counter>0)
                    {
                        Stream.Boss_Counter--;
                        // The warning is created one tick before the boss. If that message reports
                        // Active, the stream stays paused, and the boss spawns on the first tick
                        // after the message clears.
                        if(Stream.Boss_Counter==1)
                            Message=new message("! ! ! WARNING BOSS APPROACHING ! ! !",Color.White,120);
                        if(Stream.Boss_Counter<=0)
                        {
                            // The boss enters at the fixed point (1452,360). On that same tick the
                            // release code below still runs.
                            Zombie.Add(new zombie(Stream.Boss_Number,new Vector2(1452,360)));
                            // Each new zombie gets two render targets sized to its image_face1
                            // texture, its own flamer and voice cues, and image_box as Final. The
                            // stream branch below repeats the same setup for every zombie it adds.
                            Zombie[Zombie.Count-1].renderTarget1=new RenderTarget2D(GraphicsDevice,image_face1[Zombie[Zombie.Count-1].Number].Width,image_face1[Zombie[Zombie.Count-1].Number].Height,false,graphics.PreferredBackBufferFormat,DepthFormat.None,0,RenderTargetUsage.DiscardContents);
                            Zombie[Zombie.Count-1].renderTarget2=new RenderTarget2D(GraphicsDevice,image_face1[Zombie[Zombie.Count-1].Number].Width,image_face1[Zombie[Zombie.Count-1].Number].Height,false,graphics.PreferredBackBufferFormat,DepthFormat.None,0,RenderTargetUsage.DiscardContents);
                            Zombie[Zombie.Count-1].Flamer=MySoundBank.GetCue("flamer");
                            Zombie[Zombie.Count-1].Voice=MySoundBank.GetCue("click");
                            Zombie[Zombie.Count-1].Final=image_box;
                            // In two-player games the boss has double life. Boss_Max_Life is
                            // captured after the doubling, so the boss's health ratio starts at
                            // full.
                            if(Player2!=-1)
                                Zombie[Zombie.Count-1].Life*=2;
                            Zombie[Zombie.Count-1].Boss_Max_Life=Zombie[Zombie.Count-1].Life;
                            // The current track is cut at once. Levels below 9 switch to the boss
                            // theme, and level 9 and above switch to the final-boss theme.
                            Music.Stop(AudioStopOptions.Immediate);
                            if(Level<9)
                                Music=MySoundBank.GetCue("music_boss");
                            else
                                Music=MySoundBank.GetCue("music_finalboss");
                            Music.Play();
                        }
                        Stream.Release_Counter--;
                        if(Stream.Release_Counter<=0)
                        {
                            // While Help_Counter is positive, zombies come at a fixed 240-tick
                            // interval within y 222–528. After that, the interval is random up to
                            // Release_Max, or about three quarters of it with two players, and the
                            // band widens to 157–528. GetRandomInteger(0,1) picks between the left
                            // edge (x -86) and the right edge (x 1366).
                            if(Help_Counter>0)
                            {
                                Stream.Release_Counter=240;
                                if(MyMath.GetRandomInteger(0,1)==0)
                                    Zombie.Add(new zombie(MyMath.GetRandomInteger(Stream.Zombie_Min,Stream.Zombie_Max),new Vector2(-86,MathHelper.Lerp(222,528,(float)MyMath.GetRandomDouble())))); 
                                else
                                    Zombie.Add(new zombie(MyMath.GetRandomInteger(Stream.Zombie_Min,Stream.Zombie_Max),new Vector2(1366,MathHelper.Lerp(222,528,(float)MyMath.GetRandomDouble()))));
                            }
                            else
                            {
                                if(Player2!=-1)
                                    Stream.Release_Counter=MyMath.GetRandomInteger(0,(int)(Stream.Release_Max/1.3333334F));
                                else
                                    Stream.Release_Counter=MyMath.GetRandomInteger(0,(int)Stream.Release_Max);
                                if(MyMath.GetRandomInteger(0,1)==0)
                                    Zombie.Add(new zombie(MyMath.GetRandomInteger(Stream.Zombie_Min,Stream.Zombie_Max),new Vector2(-86,MathHelper.Lerp(157,528,(float)MyMath.GetRandomDouble()))));
                                else
                                    Zombie.Add(new zombie(MyMath.GetRandomInteger(Stream.Zombie_Min,Stream.Zombie_Max),new Vector2(1366,MathHelper.Lerp(157,528,(float)MyMath.GetRandomDouble()))));
                            }
                            Zombie[Zombie.Count-1].renderTarget1=new RenderTarget2D(GraphicsDevice,image_face1[Zombie[Zombie.Count-1].Number].Width,image_face1[Zombie[Zombie.Count-1].Number].Height,false,graphics.PreferredBackBufferFormat,DepthFormat.None,0,RenderTargetUsage.DiscardContents);
                            Zombie[Zombie.Count-1].renderTarget2=new RenderTarget2D(GraphicsDevice,image_face1[Zombie[Zombie.Count-1].Number].Width,image_face1[Zombie[Zombie.Count-1].Number].Height,false,graphics.PreferredBackBufferFormat,DepthFormat.None,0,RenderTargetUsage.DiscardContents);
                            Zombie[Zombie.Count-1].Flamer=MySoundBank.GetCue("flamer");
                            Zombie[Zombie.Count-1].Voice=MySoundBank.GetCue("click");
                            Zombie[Zombie.Count-1].Final=image_box;
                            // Help_Counter drops on every release and keeps falling below zero.
                            // Show_Help is set only if the counter is still positive after the
                            // decrement. Starting from 3, the first two releases get help markers
                            // and the third does not, though the third was still timed at 240.
                            Help_Counter--;
                            if(Help_Counter>0)
                                Zombie[Zombie.Count-1].Show_Help=true;
                            // Sort flags the list for reordering now that a zombie has been
                            // appended.
                            Sort=true;
                        }
                        // Every 1625 ticks the zombie type range shifts up by one at both ends,
                        // keeping its width. The shifting stops once Zombie_Max reaches 47.
                        Stream.MinMax_Counter--;
                        if(Stream.MinMax_Counter<=0)
                        {
                            Stream.MinMax_Counter=1625;
                            if(Stream.Zombie_Max<47)
                            {
                                Stream.Zombie_Min++;
                                Stream.Zombie_Max++;
                            }
                        }
                        // Release_Max shrinks by Factor each tick while it is positive, so
                        // releases grow more frequent over time.
                        if(Stream.Release_Max>0)
                            Stream.Release_Max-=Stream.Factor;
                    }
                    // Drops and specials keep coming until the level is won, whether or not the
                    // boss has arrived. With two players their intervals are roughly halved: drops
                    // come every 250–450 ticks instead of 500–900, and specials every 450–800
                    // instead of 900–1600.
                    if(Win==false)
                    {
                        Stream.Drop_Counter--;
                        if(Stream.Drop_Counter<=0)
                        {
                            if(Player2!=-1)
                                Stream.Drop_Counter=MyMath.GetRandomInteger(250,450);
                            else
                                Stream.Drop_Counter=MyMath.GetRandomInteger(500,900);
                            Drop.Add(new drop());
                        }
                        Stream.Special_Counter--;
                        if(Stream.Special_Counter<=0)
                        {
                            if(Player2!=-1)
                                Stream.Special_Counter=MyMath.GetRandomInteger(450,800);
                            else
                                Stream.Special_Counter=MyMath.GetRandomInteger(900,1600);
                            Special.Add(new special());
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Swaps the zombie's gun for the drop's gun, refills ammo to that gun's full amount, and
        /// zeroes Reload so no recoil pose carries over. Picked_Up only marks the drop.
        /// </summary>
        void Zombie_Pick_Up(int z)
        {
            Zombie[z].Gun=Drop[Zombie[z].Drop].Gun;
            Zombie[z].Is_Picking_Up_Drop=false;
            Zombie[z].Ammo=Gun_Stats.Ammo[Zombie[z].Gun];
            // An XACT cue can be played only once. The flamer cue is therefore stopped and
            // replaced with a fresh one, and the voice cues below are handled the same way.
            Zombie[z].Flamer.Stop(AudioStopOptions.Immediate);
            Zombie[z].Flamer=MySoundBank.GetCue("flamer");
            Zombie[z].Reload=0;
            Drop[Zombie[z].Drop].Picked_Up=true;
            MySoundBank.PlayCue("equip");
            // Player1 hears "drop2" and Player2 hears "drop1". Each cuts off whatever that zombie
            // was saying.
            if(z==Player1)
            {
                Zombie[z].Voice.Stop(AudioStopOptions.Immediate);
                Zombie[z].Voice=MySoundBank.GetCue("drop2");
                Zombie[z].Voice.Play();
            }
            if(z==Player2)
            {
                Zombie[z].Voice.Stop(AudioStopOptions.Immediate);
                Zombie[z].Voice=MySoundBank.GetCue("drop1");
                Zombie[z].Voice.Play();
            }
        }
        /// <summary>
        /// Particles with Life 0 are loose: gravity adds 0.2 to Y speed each call, they spin in the
        /// direction of their horizontal travel, and they are removed only after falling below the
        /// 720-pixel bottom edge by half their height. Particles with Life above 0 move in a
        /// straight line and are removed when Life counts down to 0. For example, a particle with
        /// Life 30 is gone after 30 calls.
        /// </summary>
        void Blood_Move(int z)
        {
            for(int a=0;a<Zombie[z].Blood.Count;a++)
            {
                // Movement is applied before gravity, so the new Y speed takes effect on the next
                // call.
                Zombie[z].Blood[a].Position+=Zombie[z].Blood[a].Direction;
                if(Zombie[z].Blood[a].Life==0)
                {
                    Zombie[z].Blood[a].Direction.Y+=0.2F;
                    if(Zombie[z].Blood[a].Direction.X>0)
                        Zombie[z].Blood[a].Rotation+=Zombie[z].Blood[a].Rot_Speed;
                    else
                        Zombie[z].Blood[a].Rotation-=Zombie[z].Blood[a].Rot_Speed;
                }
                if(Zombie[z].Blood[a].Position.Y>720+Zombie[z].Blood[a].Image.Height/2)
                {
                    Zombie[z].Blood.RemoveAt(a);
                    // Stepping the index back after RemoveAt keeps the particle that shifted into
                    // slot a from being skipped.
                    a--;
                }
                else
                {
                    if(Zombie[z].Blood[a].Life>0)
                    {
                        Zombie[z].Blood[a].Life--;
                        if(Zombie[z].Blood[a].Life<=0)
                        {
                            Zombie[z].Blood.RemoveAt(a);
                            a--;
                        }
                    }
                }
            }
        }
        void Blood_Draw(int z)
        {
            for(int a=0;a<Zombie[z].Blood.Count;a++)
            {
                // Non-persistent particles take their alpha from Life/Life_Max and use Rotation
                // directly as radians. Persistent ones draw at full colour and treat Rotation as
                // degrees.
                if(Zombie[z].Blood[a].Type!=spray_type.Persistent)
                    spriteBatch.Draw(Zombie[z].Blood[a].Image,Zombie[z].Blood[a].Position,null,new Color(Zombie[z].Blood[a].Colour.R,Zombie[z].Blood[a].Colour.G,Zombie[z].Blood[a].Colour.B,(byte)MathHelper.Lerp(0,255,Zombie[z].Blood[a].Life/Zombie[z].Blood[a].Life_Max)),Zombie[z].Blood[a].Rotation,new Vector2(Zombie[z].Blood[a].Image.Width/2,Zombie[z].Blood[a].Image.Height/2),Zombie[z].Blood[a].Scale,SpriteEffects.None,0);
                else
                    spriteBatch.Draw(Zombie[z].Blood[a].Image,Zombie[z].Blood[a].Position,null,Zombie[z].Blood[a].Colour,MathHelper.ToRadians(Zombie[z].Blood[a].Rotation),new Vector2(Zombie[z].Blood[a].Image.Width/2,Zombie[z].Blood[a].Image.Height/2),Zombie[z].Blood[a].Scale,SpriteEffects.None,0);
            }
        }
    }
}
