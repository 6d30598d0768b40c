/*
 * Draws every entity in the Zombie list with spriteBatch, picking one look per entity from its
 * state flags: fading dead body, toppled dying body, hit pose, spawn flash, win clap or walk
 * cycle. Each look stacks a body frame, an optional flesh layer and the entity's Final face
 * texture, indexed by its Number into the shared image arrays. A shared Zombie_Shake offset is
 * rebuilt for each entity before it is drawn. Live looks then add an invincibility overlay and the
 * gun through Zombie_Draw_Gun, and Blood_Draw runs last for every entity. The method must run
 * between spriteBatch.Begin and End, as XNA requires for Draw calls.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Linq;
namespace Outbreak_On_Uranus
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game
    {
        /// <summary>
        /// Issues draw calls only and changes no entity state; apart from the random jitter, the
        /// same entity state gives the same picture.
        /// </summary>
        void Zombie_Draw()
        {
            // Entities later in the list are drawn after earlier ones, so each overlaps those
            // before it.
            for (int a = 0; a < Zombie.Count; a++)
            {
                // Zombie_Shake is one shared field, so it is rebuilt for each entity to keep one
                // entity's jitter from carrying over to the next. Setting Unlock_Game turns the
                // jitter off entirely.
                if (Zombie[a].Shake > 0 && !Unlock_Game)
                    Zombie_Shake = new Vector2(MyMath.GetRandomInteger(-5, 5), MyMath.GetRandomInteger(-5, 5));
                else
                    Zombie_Shake = Vector2.Zero;
                // Dead bodies use the dying pose, faded out. Let k = face1.Height/2 + hit.Height/3
                // in integer pixels. Every layer turns around a pivot 2k below Position, so the
                // whole figure tips over as one piece. With face height 60 and hit height 90, k =
                // 30 + 30 = 60 and the pivot sits 120 pixels below the face centre.
                if (Zombie[a].Is_Dead)
                {
                    // The origin is k below the body centre and the draw point is 2k below
                    // Position. Unrotated, the body centre therefore lands k below Position, the
                    // same place the live walk pose uses. Opacity follows Death_Counter /
                    // Death_Counter_Max, so a ratio of 0.5 gives half-transparent White and 0
                    // gives fully transparent.
                    spriteBatch.Draw(image_hit[Zombie[a].Number], new Vector2(Zombie[a].Position.X, Zombie[a].Position.Y + (image_face1[Zombie[a].Number].Height / 2 + image_hit[Zombie[a].Number].Height / 3) * 2), null, Color.Lerp(Color.Transparent, Color.White, MathHelper.Lerp(0, 1, Zombie[a].Death_Counter / Zombie[a].Death_Counter_Max)), MathHelper.ToRadians(Zombie[a].Rotation), new Vector2(image_hit[Zombie[a].Number].Width / 2, image_hit[Zombie[a].Number].Height / 2 + image_face1[Zombie[a].Number].Height / 2 + image_hit[Zombie[a].Number].Height / 3), 1, Zombie[a].Flip, 0);
                    // The flesh layer is placed away from the pivot by 2k along MyMath.GetVector
                    // of the rotation, and it rotates about its own centre.
                    spriteBatch.Draw(image_flesh[Zombie[a].Number], new Vector2(Zombie[a].Position.X, Zombie[a].Position.Y + (image_face1[Zombie[a].Number].Height / 2 + image_hit[Zombie[a].Number].Height / 3) * 2) + MyMath.GetVector(MathHelper.ToRadians(Zombie[a].Rotation)) * ((image_face1[Zombie[a].Number].Height / 2 + image_hit[Zombie[a].Number].Height / 3) * 2), null, Color.Lerp(Color.Transparent, Color.White, MathHelper.Lerp(0, 1, Zombie[a].Death_Counter / Zombie[a].Death_Counter_Max)), MathHelper.ToRadians(Zombie[a].Rotation), new Vector2(image_flesh[Zombie[a].Number].Width / 2, image_flesh[Zombie[a].Number].Height / 2), 1, Zombie[a].Flip, 0);
                    // The face origin is 2k below its centre. Drawn at the pivot, its unrotated
                    // centre stays exactly at Position, and it turns with the body.
                    spriteBatch.Draw(Zombie[a].Final, new Vector2(Zombie[a].Position.X, Zombie[a].Position.Y + (image_face1[Zombie[a].Number].Height / 2 + image_hit[Zombie[a].Number].Height / 3) * 2), null, Color.Lerp(Color.Transparent, Color.White, MathHelper.Lerp(0, 1, Zombie[a].Death_Counter / Zombie[a].Death_Counter_Max)), MathHelper.ToRadians(Zombie[a].Rotation), new Vector2(Zombie[a].Final.Width / 2, Zombie[a].Final.Height / 2 + (image_face1[Zombie[a].Number].Height / 2 + image_hit[Zombie[a].Number].Height / 3) * 2), 1, Zombie[a].Flip, 0);
                }
                else if (Zombie[a].Is_Dying)
                {
                    // Uses the same pivot geometry as the dead branch at full opacity, and leaves
                    // out the shake, invincibility overlay and gun.
                    spriteBatch.Draw(image_hit[Zombie[a].Number], new Vector2(Zombie[a].Position.X, Zombie[a].Position.Y + (image_face1[Zombie[a].Number].Height / 2 + image_hit[Zombie[a].Number].Height / 3) * 2), null, Color.White, MathHelper.ToRadians(Zombie[a].Rotation), new Vector2(image_hit[Zombie[a].Number].Width / 2, image_hit[Zombie[a].Number].Height / 2 + image_face1[Zombie[a].Number].Height / 2 + image_hit[Zombie[a].Number].Height / 3), 1, Zombie[a].Flip, 0);
                    spriteBatch.Draw(image_flesh[Zombie[a].Number], new Vector2(Zombie[a].Position.X, Zombie[a].Position.Y + (image_face1[Zombie[a].Number].Height / 2 + image_hit[Zombie[a].Number].Height / 3) * 2) + MyMath.GetVector(MathHelper.ToRadians(Zombie[a].Rotation)) * ((image_face1[Zombie[a].Number].Height / 2 + image_hit[Zombie[a].Number].Height / 3) * 2), null, Color.White, MathHelper.ToRadians(Zombie[a].Rotation), new Vector2(image_flesh[Zombie[a].Number].Width / 2, image_flesh[Zombie[a].Number].Height / 2), 1, Zombie[a].Flip, 0);
                    spriteBatch.Draw(Zombie[a].Final, new Vector2(Zombie[a].Position.X, Zombie[a].Position.Y + (image_face1[Zombie[a].Number].Height / 2 + image_hit[Zombie[a].Number].Height / 3) * 2), null, Color.White, MathHelper.ToRadians(Zombie[a].Rotation), new Vector2(Zombie[a].Final.Width / 2, Zombie[a].Final.Height / 2 + (image_face1[Zombie[a].Number].Height / 2 + image_hit[Zombie[a].Number].Height / 3) * 2), 1, Zombie[a].Flip, 0);
                }
                else if (Zombie[a].Hit > 0)
                {
                    // Only the player shows a hit pose. Other entities keep their walk frame and
                    // show the hit only through shake and the flesh layer.
                    if (Zombie[a].Is_Player)
                    {
                        // Big_Hit swaps in the single shared image_hit_big texture instead of the
                        // per-Number hit frame.
                        if (!Zombie[a].Big_Hit)
                            spriteBatch.Draw(image_hit[Zombie[a].Number], new Vector2(Zombie[a].Position.X, Zombie[a].Position.Y + image_face1[Zombie[a].Number].Height / 2 + image_walk1[Zombie[a].Number].Height / 3), null, Color.White, 0, new Vector2(image_hit[Zombie[a].Number].Width / 2, image_hit[Zombie[a].Number].Height / 2), 1, Zombie[a].Flip, 0);
                        else
                            spriteBatch.Draw(image_hit_big, new Vector2(Zombie[a].Position.X, Zombie[a].Position.Y + image_face1[Zombie[a].Number].Height / 2 + image_walk1[Zombie[a].Number].Height / 3), null, Color.White, 0, new Vector2(image_hit_big.Width / 2, image_hit_big.Height / 2), 1, Zombie[a].Flip, 0);
                    }
                    else
                    {
                        // Walk12 picks which of the two walk frames to show. Both frames are
                        // placed using walk1's height, so they share one position.
                        if (Zombie[a].Walk12)
                            spriteBatch.Draw(image_walk1[Zombie[a].Number], new Vector2(Zombie[a].Position.X, Zombie[a].Position.Y + image_face1[Zombie[a].Number].Height / 2 + image_walk1[Zombie[a].Number].Height / 3), null, Color.White, 0, new Vector2(image_walk1[Zombie[a].Number].Width / 2, image_walk1[Zombie[a].Number].Height / 2), 1, Zombie[a].Flip, 0);
                        else
                            spriteBatch.Draw(image_walk2[Zombie[a].Number], new Vector2(Zombie[a].Position.X, Zombie[a].Position.Y + image_face1[Zombie[a].Number].Height / 2 + image_walk1[Zombie[a].Number].Height / 3), null, Color.White, 0, new Vector2(image_walk2[Zombie[a].Number].Width / 2, image_walk2[Zombie[a].Number].Height / 2), 1, Zombie[a].Flip, 0);
                    }
                    // In this branch flesh is always drawn, unlike the normal branch where it
                    // needs a wound. Only flesh and face get Zombie_Shake; the body frame stays
                    // still.
                    spriteBatch.Draw(image_flesh[Zombie[a].Number], Zombie[a].Position + Zombie_Shake, null, Color.White, 0, new Vector2(image_flesh[Zombie[a].Number].Width / 2, image_flesh[Zombie[a].Number].Height / 2), 1, Zombie[a].Flip, 0);
                    spriteBatch.Draw(Zombie[a].Final, Zombie[a].Position + Zombie_Shake, null, Color.White, 0, new Vector2(Zombie[a].Final.Width / 2, Zombie[a].Final.Height / 2), 1, Zombie[a].Flip, 0);
                    // The overlay turns by Invincible_Rot degrees and, while Invincible_Shake is
                    // positive, jumps by a random offset of up to 25 pixels each axis every frame.
                    if (Zombie[a].Invincible_Counter > 0)
                    {
                        if (Zombie[a].Invincible_Shake > 0)
                            spriteBatch.Draw(image_invincible, Zombie[a].Position + new Vector2(MyMath.GetRandomInteger(-25, 25), MyMath.GetRandomInteger(-25, 25)), null, Color.White, MathHelper.ToRadians(Zombie[a].Invincible_Rot), new Vector2(image_invincible.Width / 2, image_invincible.Height / 2), 1, Zombie[a].Flip, 0);
                        else
                            spriteBatch.Draw(image_invincible, Zombie[a].Position, null, Color.White, MathHelper.ToRadians(Zombie[a].Invincible_Rot), new Vector2(image_invincible.Width / 2, image_invincible.Height / 2), 1, Zombie[a].Flip, 0);
                    }
                    // The gun is drawn after the body and overlay, so it sits on top of them.
                    Zombie_Draw_Gun(a);
                }
                else
                {
                    // While a player's Spawn_Timer runs, that player is drawn in a plain, unshaken
                    // form with no flesh or overlay.
                    if (Zombie[a].Is_Player && Zombie[a].Spawn_Timer > 0)
                    {
                        // When Spawn_Flash is 3 or more, nothing but blood is drawn this frame,
                        // which makes the sprite flash.
                        if (Zombie[a].Spawn_Flash < 3)
                        {
                            if (Zombie[a].Walk12)
                                spriteBatch.Draw(image_walk1[Zombie[a].Number], new Vector2(Zombie[a].Position.X, Zombie[a].Position.Y + image_face1[Zombie[a].Number].Height / 2 + image_walk1[Zombie[a].Number].Height / 3), null, Color.White, 0, new Vector2(image_walk1[Zombie[a].Number].Width / 2, image_walk1[Zombie[a].Number].Height / 2), 1, Zombie[a].Flip, 0);
                            else
                                spriteBatch.Draw(image_walk2[Zombie[a].Number], new Vector2(Zombie[a].Position.X, Zombie[a].Position.Y + image_face1[Zombie[a].Number].Height / 2 + image_walk1[Zombie[a].Number].Height / 3), null, Color.White, 0, new Vector2(image_walk2[Zombie[a].Number].Width / 2, image_walk2[Zombie[a].Number].Height / 2), 1, Zombie[a].Flip, 0);
                            // The face here ignores Zombie_Shake and is drawn at Position without
                            // offset.
                            spriteBatch.Draw(Zombie[a].Final, Zombie[a].Position, null, Color.White, 0, new Vector2(Zombie[a].Final.Width / 2, Zombie[a].Final.Height / 2), 1, Zombie[a].Flip, 0);
                            Zombie_Draw_Gun(a);
                        }
                    }
                    else
                    {
                        // Once Win is set, the player shows the shared clap frames in place of
                        // walking, with Clap alternating between them.
                        if (Zombie[a].Is_Player && Win)
                        {
                            if (Zombie[a].Clap)
                                spriteBatch.Draw(image_clap1, new Vector2(Zombie[a].Position.X, Zombie[a].Position.Y + image_face1[Zombie[a].Number].Height / 2 + image_walk1[Zombie[a].Number].Height / 3), null, Color.White, 0, new Vector2(image_clap1.Width / 2, image_clap1.Height / 2), 1, Zombie[a].Flip, 0);
                            else
                                spriteBatch.Draw(image_clap2, new Vector2(Zombie[a].Position.X, Zombie[a].Position.Y + image_face1[Zombie[a].Number].Height / 2 + image_walk1[Zombie[a].Number].Height / 3), null, Color.White, 0, new Vector2(image_clap2.Width / 2, image_clap2.Height / 2), 1, Zombie[a].Flip, 0);
                        }
                        else
                        {
                            // The default walk cycle, used by non-players always and by the player
                            // outside spawn and win.
                            if (Zombie[a].Walk12)
                                spriteBatch.Draw(image_walk1[Zombie[a].Number], new Vector2(Zombie[a].Position.X, Zombie[a].Position.Y + image_face1[Zombie[a].Number].Height / 2 + image_walk1[Zombie[a].Number].Height / 3), null, Color.White, 0, new Vector2(image_walk1[Zombie[a].Number].Width / 2, image_walk1[Zombie[a].Number].Height / 2), 1, Zombie[a].Flip, 0);
                            else
                                spriteBatch.Draw(image_walk2[Zombie[a].Number], new Vector2(Zombie[a].Position.X, Zombie[a].Position.Y + image_face1[Zombie[a].Number].Height / 2 + image_walk1[Zombie[a].Number].Height / 3), null, Color.White, 0, new Vector2(image_walk2[Zombie[a].Number].Width / 2, image_walk2[Zombie[a].Number].Height / 2), 1, Zombie[a].Flip, 0);
                        }
                        // The flesh layer appears only once the entity has at least one entry in
                        // Wound.
                        if (Zombie[a].Wound.Count > 0)
                            spriteBatch.Draw(image_flesh[Zombie[a].Number], Zombie[a].Position + Zombie_Shake, null, Color.White, 0, new Vector2(image_flesh[Zombie[a].Number].Width / 2, image_flesh[Zombie[a].Number].Height / 2), 1, Zombie[a].Flip, 0);
                        // The face is drawn after body and flesh so it covers them, and it carries
                        // the shake offset.
                        spriteBatch.Draw(Zombie[a].Final, Zombie[a].Position + Zombie_Shake, null, Color.White, 0, new Vector2(Zombie[a].Final.Width / 2, Zombie[a].Final.Height / 2), 1, Zombie[a].Flip, 0);
                        // This overlay logic is the same as in the hit branch.
                        if (Zombie[a].Invincible_Counter > 0)
                        {
                            if (Zombie[a].Invincible_Shake > 0)
                                spriteBatch.Draw(image_invincible, Zombie[a].Position + new Vector2(MyMath.GetRandomInteger(-25, 25), MyMath.GetRandomInteger(-25, 25)), null, Color.White, MathHelper.ToRadians(Zombie[a].Invincible_Rot), new Vector2(image_invincible.Width / 2, image_invincible.Height / 2), 1, Zombie[a].Flip, 0);
                            else
                                spriteBatch.Draw(image_invincible, Zombie[a].Position, null, Color.White, MathHelper.ToRadians(Zombie[a].Invincible_Rot), new Vector2(image_invincible.Width / 2, image_invincible.Height / 2), 1, Zombie[a].Flip, 0);
                        }
                        // The gun comes last among the live layers and is skipped in the dead and
                        // dying looks.
                        Zombie_Draw_Gun(a);
                    }
                }
                // Runs for every entity in every state, including dead ones and players hidden by
                // the spawn flash, after that entity's own layers.
                Blood_Draw(a);
            }
        }
    }
}
