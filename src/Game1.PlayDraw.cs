/*
 * Draws one frame of the gameplay screen from shared game state, in one of three ways: the ending
 * slide show when End is set, the live level when Pause is off, and a pause menu over a video when
 * paused and Guide_Paused is false. Nothing is drawn when both Pause and Guide_Paused are set. A
 * sprite batch is expected to be open on entry, and the ending and pause branches draw straight
 * into it. The level branch closes that batch and bakes the faces of newly wounded zombies into
 * per-zombie render targets through a shader. It then opens a fresh batch whose draw order layers
 * background, actors, HUD, overlays and prompts.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.GamerServices;

namespace Outbreak_On_Uranus {
    public partial class Game1 : Microsoft.Xna.Framework.Game {
        private void Play_Draw() {
            if (!Pause) {
                              
                // The ending branch draws into the batch that was already open without reopening
                // it, so its sprites use whatever state that batch was begun with.
                if (End) {
                    // Slide Shows the progression of the story based on the level the player lost on or won on.
                    if (Ending.Slide == 9) {
                        // Slide 9 is a closing card and is not an index into image_slide. Its
                        // alpha is 255 when Slide_Fade is 0 and 0 once it reaches Slide_Fade_Max;
                        // halfway gives (int)127.5 = 127. The origin centres the text horizontally
                        // by its measured width and vertically by the height of "0", used as a
                        // line height.
                        spriteBatch.DrawString(Font, "THANK YOU FOR PLAYING", new Vector2(1280 / 2, 720 / 2), new Color(255, 255, 255, (int)MathHelper.Lerp(255, 0, Ending.Slide_Fade / Ending.Slide_Fade_Max)), 0.0f, new Vector2(Font.MeasureString("THANK YOU FOR PLAYING").X / 2, Font.MeasureString("0").Y / 2), 1.0f, SpriteEffects.None, 0.0f);
                        // The position subtracts half the icon size and the origin subtracts half
                        // again, so the icon's bottom-right corner lands at (1152, 648), which is
                        // 90 percent of 1280 by 720. The later X prompts reach the same corner
                        // with a zero origin.
                        spriteBatch.Draw(image_control_x, new Vector2(1152 - image_control_x.Width / 2, 648 - image_control_x.Height / 2), null, Color.White, 0.0f, new Vector2(image_control_x.Width / 2, image_control_x.Height / 2), 1.0f, SpriteEffects.None, 0.0f);
                    } else {
                        // Stage 0 maps Slide_Fade so alpha is 255 at zero and 0 at Slide_Fade_Max.
                        // Stage 1 holds full opacity. Every other stage value uses the reverse
                        // mapping, from 0 up to 255.
                        if (Ending.Slide_Stage == 0) {
                            spriteBatch.Draw(image_slide[Ending.Slide], Ending.Position, null, new Color(255, 255, 255, (int)MathHelper.Lerp(255, 0, Ending.Slide_Fade / Ending.Slide_Fade_Max)), 0.0f, new Vector2(image_slide[Ending.Slide].Width / 2, image_slide[Ending.Slide].Height / 2), 1.0f, SpriteEffects.None, 0.0f);
                        } else if (Ending.Slide_Stage == 1) {
                            spriteBatch.Draw(image_slide[Ending.Slide], Ending.Position, null, Color.White, 0.0f, new Vector2(image_slide[Ending.Slide].Width / 2, image_slide[Ending.Slide].Height / 2), 1.0f, SpriteEffects.None, 0.0f);
                        } else {
                            spriteBatch.Draw(image_slide[Ending.Slide], Ending.Position, null, new Color(255, 255, 255, (int)MathHelper.Lerp(0, 255, Ending.Slide_Fade / Ending.Slide_Fade_Max)), 0.0f, new Vector2(image_slide[Ending.Slide].Width / 2, image_slide[Ending.Slide].Height / 2), 1.0f, SpriteEffects.None, 0.0f);
                        }
                    }
                } else {
                    // Closes the incoming batch so render targets can be switched. A deferred
                    // batch only submits its sprites on End, so changing the target while it was
                    // open would send queued sprites to whichever target is current at End.
                    spriteBatch.End();

                    // Render Distortion.
                    for (int i = 0; i < Zombie.Count; i++) {
                        // Only zombies flagged Wounded are rebuilt, and the flag is cleared
                        // afterwards, so both passes run once per new wound while later frames
                        // reuse Final.
                        if (Zombie[i].Wounded) {
                            // Each zombie owns two targets: renderTarget1 receives the wound mask
                            // and renderTarget2 the shaded face.
                            GraphicsDevice.SetRenderTarget(Zombie[i].renderTarget1);
                            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
                            // The mask is filled black at the size of image_face1 for this
                            // zombie's Number, whichever face is shown. Each wound image is then
                            // drawn untinted, centred on the face, shifted by its Offset and
                            // turned about its own centre by Rotation.
                            spriteBatch.Draw(image_box, new Rectangle(0, 0, image_face1[Zombie[i].Number].Width, image_face1[Zombie[i].Number].Height), Color.Black);
                            for (int j = 0; j < Zombie[i].Wound.Count; j++) { spriteBatch.Draw(Zombie[i].Wound[j].Image, new Vector2(image_face1[Zombie[i].Number].Width / 2, image_face1[Zombie[i].Number].Height / 2) + Zombie[i].Wound[j].Offset, null, Color.White, Zombie[i].Wound[j].Rotation, new Vector2(Zombie[i].Wound[j].Image.Width / 2, Zombie[i].Wound[j].Image.Height / 2), 1.0f, SpriteEffects.None, 0.0f); }
                            spriteBatch.End();
                            // The target must be unset before it is read back as a texture.
                            GraphicsDevice.SetRenderTarget(null);

                            // Generate Texture for Wounds.
                            Zombie[i].Wound_Layer = Zombie[i].renderTarget1;

                            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
                            spriteBatch.End();
                            GraphicsDevice.SetRenderTarget(Zombie[i].renderTarget2);
                            // The opaque blend lets the effect's pass decide the pixels; face
                            // pixels are written as the shader returns them rather than blended
                            // over the target.
                            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque, null, null, null, effect);
                            // Texture slot 1 carries the wound mask, through the effect's
                            // parameter that the pass sets it from; slot 0 is set by spriteBatch
                            // to the face being drawn.
                            effect.Parameters["WoundTexture"].SetValue(Zombie[i].Wound_Layer);
                            // Face 0 picks image_face1 for this Number and any other value picks
                            // image_face2. It is drawn at the origin with no scaling so its pixels
                            // line up with the mask, which was built at the face size with its
                            // wounds centred on it.
                            if (Zombie[i].Face == 0) { spriteBatch.Draw(image_face1[Zombie[i].Number], Vector2.Zero, null, Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.0f); }
                            else { spriteBatch.Draw(image_face2[Zombie[i].Number], Vector2.Zero, null, Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.0f); }
                            // The sprites are only submitted on End, with the effect's pass.
                            spriteBatch.End();
                            GraphicsDevice.SetRenderTarget(null);

                            // Generate Texture for Each Zombie.
                            Zombie[i].Final = Zombie[i].renderTarget2;
                            // Clearing Wounded skips the rebuild on following frames; the textures
                            // already assigned stay in Wound_Layer and Final.
                            Zombie[i].Wounded = false;
                        }
                    }

                    // Reopens a batch for the scene. NonPremultiplied blending treats colour alpha
                    // as straight alpha, so tints below such as (255, 255, 255, a) fade a sprite
                    // by a alone.
                    spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

                    // Draw the background image.
                    spriteBatch.Draw(image_background[Level], new Vector2(Background_X, 0), Color.White);
                    // Two copies placed 1280 apart make a seamless scroll as Background_X moves
                    // from 0 toward -1280.
                    spriteBatch.Draw(image_background[Level], new Vector2(Background_X + 1280, 0), Color.White);

                    // Draw the Smog Background.
                    if (Level == 0 || Level == 4) { Smog_Draw(); }

                    // Draw the foreground image.
                    spriteBatch.Draw(image_foreground[Level], new Vector2(Foreground_X, 0), Color.White);
                    // The foreground scrolls on its own offset, so it can move at a different
                    // speed from the background.
                    spriteBatch.Draw(image_foreground[Level], new Vector2(Foreground_X + 1280, 0), Color.White);

                    // Draw Bill and Orders.
                    if (Level < 8) {
                        // Bill and the orders monitor appear only on levels below 8. The monitor's
                        // origin is its top centre, so Bill.Position is the middle of its top
                        // edge.
                        spriteBatch.Draw(image_monitor, Bill.Position, null, Color.White, 0.0f, new Vector2(image_monitor.Width / 2, 0), 1.0f, SpriteEffects.None, 0.0f);
                        // Bill.Pool maps Bill.Number to an image index. The picture's centre sits
                        // image_bill[0].Height / 2 + 10 above the monitor's bottom. For example, a
                        // 200-tall monitor and a 60-tall picture put the centre at Y + 160 and its
                        // bottom 10 pixels above the monitor's bottom, provided the chosen picture
                        // is as tall as image_bill[0].
                        spriteBatch.Draw(image_bill[Bill.Pool[Bill.Number]], new Vector2(Bill.Position.X, Bill.Position.Y + image_monitor.Height - image_bill[0].Height / 2 - 10), null, Color.White, 0.0f, new Vector2(image_bill[Bill.Pool[Bill.Number]].Width / 2, image_bill[Bill.Pool[Bill.Number]].Height / 2), 1.0f, SpriteEffects.None, 0.0f);
                    }

                    // Special Types Draw.
                    Special_Draw();

                    // Drops Draw.
                    Drop_Draw();

                    // Zombie Draw.
                    Zombie_Draw();

                    // Bullet Draw.
                    Bullet_Draw();

                    // Fire Draw.
                    Fire_Draw();

                    // Scratch Draw.
                    Scratch_Draw();

                    // Slime Draw.
                    Slime_Draw();

                    // Flare Draw.
                    Flare_Draw();

                    #region Double Damage Icon

                    // Player1's double-damage icon shows while Double_Damage_Counter is positive,
                    // hung from its top centre at x 250.5. It is drawn after the actors, so it
                    // sits over them.
                    if (Zombie[Player1].Double_Damage_Counter > 0) {
                        spriteBatch.Draw(image_double_damage, new Vector2(250.5f, 110.0f), null, Color.White, 0.0f, new Vector2(image_double_damage.Width / 2, 0.0f), 1.0f, SpriteEffects.None, 0.0f);
                    }

                    #endregion

                    #region Player1 HUD

                    // Player1 Life & Ammo Bar Draw.
                    spriteBatch.Draw(image_box, new Rectangle(128, 66, 196 + 48 + 1, 48), Color.Black);
                    // The life bar is up to 196 pixels wide, and both its width and its colour
                    // follow Life / Life_Max. For example, 50 of 100 gives 98 pixels coloured
                    // midway between red and light green; the (int) cast truncates the width.
                    spriteBatch.Draw(image_box, new Rectangle(130, 74, (int)MathHelper.Lerp(0, 196, Zombie[Player1].Life / Zombie[Player1].Life_Max), 6), Color.Lerp(Color.Red, Color.LightGreen, Zombie[Player1].Life / Zombie[Player1].Life_Max));
                    // The ammo track spans the full 245-pixel panel width (196 + 48 + 1) in dark
                    // blue, under the fill.
                    spriteBatch.Draw(image_box, new Rectangle(128, 88, 196 + 48 + 1, 6), Color.DarkBlue);
                    // The float cast keeps the ratio fractional. For example, 6 rounds of a
                    // 12-round load gives 0.5 × 245 = 122.5, truncated to 122 pixels.
                    spriteBatch.Draw(image_box, new Rectangle(128, 88, (int)MathHelper.Lerp(0, 196 + 48 + 1, (float)Zombie[Player1].Ammo / Gun_Stats.Ammo[Zombie[Player1].Gun]), 6), Color.SkyBlue);

                    // The lives count is drawn at 0.75 scale just right of the panel.
                    spriteBatch.DrawString(Font, "X" + Player1_Lives, new Vector2(331, 62), Color.Yellow, 0.0f, Vector2.Zero, 0.75f, SpriteEffects.None, 0.0f);

                    spriteBatch.DrawString(Font, Player1_To_Kill_Display, new Vector2(130, 92), Color.White, 0.0f, Vector2.Zero, 0.62f, SpriteEffects.None, 0.0f);
                    // The overlay frame is drawn after the bars and text so it covers their edges.
                    spriteBatch.Draw(image_overlay, new Vector2(112, 56), null, Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.0f);
                    #endregion

                    #region Player2 HUD

                    // Player2 Life & Ammo Bar Draw.
                    if (Player2 != -1) {
                        // A Player2 of -1 means there is no second player. Otherwise every element
                        // mirrors Player1's HUD shifted 779 pixels right: 128 becomes 907, 250.5
                        // becomes 1029.5, 331 becomes 1110 and 112 becomes 891.
                        if (Zombie[Player2].Double_Damage_Counter > 0) {
                            spriteBatch.Draw(image_double_damage, new Vector2(1029.5f, 110.0f), null, Color.White, 0.0f, new Vector2(image_double_damage.Width / 2, 0.0f), 1.0f, SpriteEffects.None, 0.0f);
                        }

                        spriteBatch.Draw(image_box, new Rectangle(907, 66, 196 + 48 + 1, 48), Color.Black);
                        spriteBatch.Draw(image_box, new Rectangle(909, 74, (int)MathHelper.Lerp(0, 196, Zombie[Player2].Life / Zombie[Player2].Life_Max), 6), Color.Lerp(Color.Red, Color.LightGreen, Zombie[Player2].Life / Zombie[Player2].Life_Max));
                        spriteBatch.Draw(image_box, new Rectangle(907, 88, 196 + 48 + 1, 6), Color.DarkBlue);
                        spriteBatch.Draw(image_box, new Rectangle(907, 88, (int)MathHelper.Lerp(0, 196 + 48 + 1, (float)Zombie[Player2].Ammo / Gun_Stats.Ammo[Zombie[Player2].Gun]), 6), Color.SkyBlue);

                        spriteBatch.DrawString(Font, "X" + Player2_Lives, new Vector2(1110, 62), Color.Yellow, 0.0f, Vector2.Zero, 0.75f, SpriteEffects.None, 0.0f);

                        spriteBatch.DrawString(Font, Player2_To_Kill_Display, new Vector2(909, 92), Color.White, 0.0f, Vector2.Zero, 0.62f, SpriteEffects.None, 0.0f);
                        spriteBatch.Draw(image_overlay, new Vector2(891, 56), null, Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.0f);
                    }
                    #endregion

                    #region Splatter
                    // Splatter comes after both HUDs, so it covers them.
                    Splatter_Draw();
                    #endregion

                    #region GameOver
                    // While Lose is set, a black veil and the game-over image fade by
                    // GameOver_Counter. At 0 the veil has alpha 200 and the image alpha 255; at
                    // GameOver_Counter_Max both are fully clear.
                    if (Lose) {
                        spriteBatch.Draw(image_box, new Rectangle(0, 0, 1280, 720), new Color(0, 0, 0, (int)MathHelper.Lerp(200, 0, GameOver_Counter / GameOver_Counter_Max)));
                        spriteBatch.Draw(image_gameover, new Vector2(1280 / 2, 720 / 2), null, new Color(255, 255, 255, (int)MathHelper.Lerp(255, 0, GameOver_Counter / GameOver_Counter_Max)), 0.0f, new Vector2(image_gameover.Width / 2, image_gameover.Height / 2), 1.0f, SpriteEffects.None, 0.0f);
                        // The X prompt appears only when GameOver_Counter is exactly 0.0f, the
                        // point where veil and image are at full strength.
                        if (GameOver_Counter == 0.0f) { spriteBatch.Draw(image_control_x, new Vector2(1152 - image_control_x.Width, 648 - image_control_x.Height), null, Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.0f); }
                    }

                    #endregion

                    #region Message
                    // Messages are drawn after the game-over veil, so they stay readable on top of
                    // it.
                    Message_Draw();

                    #endregion

                    #region Win

                    // Winning adds only the X prompt, placed at the same corner as the game-over
                    // one.
                    if (Win) {
                        spriteBatch.Draw(image_control_x, new Vector2(1152 - image_control_x.Width, 648 - image_control_x.Height), null, Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.0f);
                    }
                    #endregion

                    #region Unlock
                    // The purchase bar's bottom edge sits at y 648, centred on x 640, over
                    // everything drawn before it.
                    if (Unlock_Game) {
                        spriteBatch.Draw(image_mirovia_bar, new Vector2(640 - image_mirovia_bar.Width / 2, 648 - image_mirovia_bar.Height), Color.White);
                        // The purchase line shows only while Pause_Counter is below 15. It is
                        // centred on the bar horizontally by its width and vertically by the
                        // height of "0".
                        if (Pause_Counter < 15) { spriteBatch.DrawString(Font, "PRESS [A] TO BUY GAME", new Vector2(640 - Font.MeasureString("PRESS [A] TO BUY GAME").X / 2, 648 - image_mirovia_bar.Height / 2 - Font.MeasureString("0").Y / 2), Color.Yellow, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.0f); }
                        // The Back icon sits at x 128, centred on the bar, with its QUIT GAME
                        // label 5 pixels to its right.
                        spriteBatch.Draw(image_control_back, new Vector2(128, 648 - image_mirovia_bar.Height / 2 - image_control_back.Height / 2), Color.White);
                        spriteBatch.DrawString(Font, "QUIT GAME", new Vector2(128 + image_control_back.Width + 5, 648 - image_mirovia_bar.Height / 2 - Font.MeasureString("0").Y / 2), Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.0f);
                    }
                    #endregion
                }
            } else if (!Guide_Paused) {
                #region Pause Menu

                // Video Texture
                if (video_player.State != MediaState.Stopped) { videoTexture = video_player.GetTexture(); }
                // A new frame is taken only while the player is not stopped. After it stops, the
                // field keeps the last frame taken, which is still drawn. The null check covers
                // the case where no frame is held.
                if (videoTexture != null) {
                    spriteBatch.Draw(videoTexture, new Vector2(640, 360), null, Color.White, 0.0f, new Vector2(videoTexture.Width / 2, videoTexture.Height / 2), 1.0f, SpriteEffects.None, 0.0f);
                }

                // Images, placed by the video's own size, which holds before its first frame too.
                spriteBatch.Draw(image_mirovia_bar, new Vector2(640 - image_mirovia_bar.Width / 2, 360 + video.Height / 2 - image_mirovia_bar.Height / 2), Color.White);
                // PAUSE shows only while Pause_Counter is below 15. It is centred on the bar at
                // the video's bottom edge, 2 pixels lower; a 360-tall video puts that edge at y
                // 540.
                if (Pause_Counter < 15) { spriteBatch.DrawString(Font, "PAUSE", new Vector2(640 - Font.MeasureString("PAUSE").X / 2, 360 + video.Height / 2 - Font.MeasureString("0").Y / 2 + 2), Color.Yellow, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.0f); }
                // The B icon's right edge is at x 1152.
                spriteBatch.Draw(image_control_b, new Vector2(1152 - image_control_b.Width, 360 + video.Height / 2 - image_control_b.Height / 2), Color.White);
                // Subtracting the measured width right-aligns RETURN TO GAME so it ends 5 pixels
                // left of the B icon.
                spriteBatch.DrawString(Font, "RETURN TO GAME", new Vector2(1152 - image_control_b.Width - 5 - Font.MeasureString("RETURN TO GAME").X, 360 + video.Height / 2 - Font.MeasureString("0").Y / 2 + 2), Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.0f);
                // The Back icon and QUIT GAME mirror that pair at the left, starting at x 128.
                spriteBatch.Draw(image_control_back, new Vector2(128, 360 + video.Height / 2 - image_control_back.Height / 2), Color.White);
                spriteBatch.DrawString(Font, "QUIT GAME", new Vector2(128 + image_control_back.Width + 5, 360 + video.Height / 2 - Font.MeasureString("0").Y / 2 + 2), Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.0f);
                // The title image is centred on the video's top edge.
                spriteBatch.Draw(image_video_title, new Vector2(640, 360 - video.Height / 2), null, Color.White, 0.0f, new Vector2(image_video_title.Width / 2, image_video_title.Height / 2), 1.0f, SpriteEffects.None, 0.0f);
                // The A icon is centred on the video's top-left corner.
                spriteBatch.Draw(image_control_a, new Vector2(640 - video.Width / 2, 360 - video.Height / 2), null, Color.White, 0.0f, new Vector2(image_control_a.Width / 2, image_control_a.Height / 2), 1.0f, SpriteEffects.None, 0.0f);
                // The volume icon starts 5 pixels past the A icon's right edge and is centred on
                // the same line. image_volume0 shows when Volume is exactly 0, and image_volume1
                // shows for any other volume.
                if (video_player.Volume == 0) { spriteBatch.Draw(image_volume0, new Vector2(640 - video.Width / 2 + image_control_a.Width / 2 + 5, 360 - video.Height / 2), null, Color.White, 0.0f, new Vector2(0, image_volume0.Height / 2), 1.0f, SpriteEffects.None, 0.0f); } else { spriteBatch.Draw(image_volume1, new Vector2(640 - video.Width / 2 + image_control_a.Width / 2 + 5, 360 - video.Height / 2), null, Color.White, 0.0f, new Vector2(0, image_volume1.Height / 2), 1.0f, SpriteEffects.None, 0.0f); }
                #endregion
            }
        }
    }
}
