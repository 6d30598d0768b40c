/*
 * Sets up and drives the top level of a 1280x720 XNA game whose flow is a state machine keyed on
 * State. The constructor and Initialize create the graphics manager, the gamer-services component
 * and the XACT audio objects, and LoadContent loads only the font and the loading image. Update
 * routes input to one navigation method per state, but only when no error or guide overlay is up,
 * no save countdown is running and no fade is in progress. Draw uses the same dispatch, then adds
 * the saving and loading bars and the fade box. The Load state loads the remaining content in 22
 * batches spread over many frames, then calls Init_Game and fades to Splash. Init_Title resets the
 * per-game fields, shuffles the bill order and starts the title music.
 */
using System.IO;
using System.Collections.Generic;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace Outbreak_On_Uranus {
    public partial class Game1 : Game {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        GamePadState Control;
        /// <summary>
        /// Starts in Load, so the first frames show the progress screen while Load pulls in content
        /// batch by batch.
        /// </summary>
        state State = state.Load;
        state TargetState;
        SpriteFont Font;
        int Score1;
        int Score2;
        int Chain;
        bool DataLoaded;
        /// <summary>
        /// Gates the SAVING and LOADING bars drawn in Draw; when false, neither bar is drawn.
        /// </summary>
        bool Uses_Data = true;
        bool Signed_In;
        error Error = new error();
        mirovia MIROVIA = new mirovia();
        highscore Highscore = new highscore(false);
        StorageDevice storagedevice;
        IAsyncResult iasyncresult;
        SaveGameData savegamedata = new SaveGameData();
        FileStream filestream;
        StorageContainer container;
        string File_Name = "Game_Save";
        bool StorageDeviceSelected;
        /// <summary>
        /// Frame countdown for saving: while it is above zero, Update skips all navigation and Draw
        /// shows SAVING, and SaveData runs only on the frame where it equals 1.
        /// </summary>
        int SaveGameRequested;
        string Primary_Player_Name;
        AudioCategory Volume;
        AudioEngine MyAudioEngine;
        WaveBank MyWaveBank;
        SoundBank MySoundBank;
        /// <summary>
        /// Holds one XACT cue at a time; Init_Title stops it and fetches a new cue rather than
        /// replaying the stopped one, because a stopped cue cannot be played again.
        /// </summary>
        Cue Music;
        Texture2D image_title;
        Texture2D image_box;
        Texture2D image_control_lb;
        Texture2D image_mirovia_bar;
        Texture2D image_mirovia_back;
        Texture2D image_mirovia_arrow;
        Texture2D image_mirovia_controls;
        Texture2D image_mirovia_logo;
        Texture2D image_mirovia_coin;
        Texture2D image_control_a;
        Texture2D image_control_b;
        Texture2D image_control_x;
        Texture2D image_control_y;
        Texture2D image_control_back;
        Texture2D image_menu_pointer;
        bool Back_Pressed;
        bool Start_Pressed;
        bool LB_Pressed;
        bool A_Pressed;
        bool B_Pressed;
        bool X_Pressed;
        bool Y_Pressed;
        bool Move_Pressed;
        bool I_Bought_The_Game;
        bool Pause;
        bool Guide_Paused;
        bool Is_Guest;
        int Primary_Pad = 0;
        int Secondary_Pad;
        int Fade;
        int FadeTarget;
        int Splash_Counter;
        int Menu_Selection;
        int Pause_Counter;
        Texture2D[] image_covers = new Texture2D[36];
        string[] Titles = new string[] {"A Killer's Dream","Crisis Nuclear Holocaust","Mirror","Advanced Rock Paper Scissors","Arrow Run","Bed Time Nursery Rhymes","Blow","Cassie's Corner","Drop Zone","Head Shot","Head Shot 2","Head Shot Z","The Secret To The Perfect Pickup Line","Reef Rave","The Drinking Game","The Headsman","Wacky Water Fun","War: The Card Game Advanced","Who Did I Date Last Night?","Don't Be Nervous Talking To Girls","Hotel Danger","Boom Chick Chick","Mind Warp","Murder On Snake Road","Asylum","Hockey Fights","Toad Man's Bizarre Quest","Catch Me If You Can","Johnny's Minefield","Johnny's Skydiving Lessons","Ranger","Try Not To Fart","RAID","So Many Girls So Little Time","Outbreak On Uranus","Game 35"};
        float Pulse;
        /// <summary>
        /// Angle counter that Update advances by 1 per frame in Splash and MIROVIA and wraps at
        /// 360, so it stays in 0..359.
        /// </summary>
        float Coin;
        /// <summary>
        /// Starts true, which keeps the LOADING bar in Draw hidden until it is cleared.
        /// </summary>
        bool Press_Start = true;
        bool Music_Is_On = true;
        bool Sort;
        bool Drop_Remove;
        bool Win;
        bool Lose;
        bool End;
        bool Player1_VO_Death;
        bool Player2_VO_Death;
        bool Player1_Final_Dead;
        bool Player2_Final_Dead;
        bool Unlock_Game;
        bool Menu_Short = true;
        /// <summary>
        /// Number of Update calls Load waits before it starts counting toward its first batch.
        /// </summary>
        int Load_Wait = 3;
        int Player1;
        int Player2;
        int Player1_Lives;
        int Player2_Lives;
        int Player1_To_Kill;
        int Player2_To_Kill;
        int Level;
        int TV;
        int TV_Counter;
        int Zombie_Kill_Max = 69;
        int Infected;
        int Help_Counter;
        /// <summary>
        /// Index of the next content batch (0..21); Draw also divides it by 22 to show the
        /// percentage.
        /// </summary>
        int Load_Counter;
        /// <summary>
        /// Counts Update calls between batches; a batch loads only once it has reached 10.
        /// </summary>
        int Load_Delay;
        int Plane = 60;
        float Level_Speed = 0.5f;
        float GameOver_Counter_Max = 120f;
        float Max_Speed = 20f;
        float Foreground_X;
        float Background_X;
        float GameOver_Counter;
        string Player1_To_Kill_Display;
        string Player2_To_Kill_Display;
        Vector2 Gun_Shake;
        Vector2 Zombie_Shake;
        Color Text_Color = Color.White;
        string[] Menu_Items = new String[] { "Play","How To Play","Music","AldaTia","Unlock Full Game" };
        Texture2D[] image_face1 = new Texture2D[59];
        Texture2D[] image_face2 = new Texture2D[59];
        Texture2D[] image_walk1 = new Texture2D[59];
        Texture2D[] image_walk2 = new Texture2D[59];
        Texture2D[] image_hit = new Texture2D[59];
        Texture2D[] image_flesh = new Texture2D[59];
        Texture2D[] image_blood = new Texture2D[9];
        Texture2D[] image_gun = new Texture2D[7];
        Texture2D[] image_wound = new Texture2D[7];
        Texture2D[] image_bullet = new Texture2D[7];
        Texture2D[] image_level = new Texture2D[1];
        Texture2D[] image_foreground = new Texture2D[9];
        Texture2D[] image_background = new Texture2D[9];
        /// <summary>
        /// Its length (45) sets both the number of bill textures loaded and the size of the
        /// shuffled pool built in Init_Title.
        /// </summary>
        Texture2D[] image_bill = new Texture2D[45];
        Texture2D[] image_slide = new Texture2D[9];
        Texture2D[] image_tv = new Texture2D[46];
        Texture2D[] image_special = new Texture2D[3];
        Texture2D[] image_slime = new Texture2D[6];
        Texture2D image_splatter;
        Texture2D image_pointer;
        Texture2D image_scratch_wound;
        Texture2D image_scratch;
        Texture2D image_scratch_line;
        Texture2D image_smog;
        Texture2D image_slime_wound;
        Texture2D image_monitor;
        Texture2D image_hit_big;
        Texture2D image_clap1;
        Texture2D image_clap2;
        Texture2D image_blood_drop;
        Texture2D image_flare;
        Texture2D image_gameover;
        Texture2D image_title_top;
        Texture2D image_shoot_head;
        Texture2D image_protect_head;
        Texture2D image_shoot_head2;
        Texture2D image_glow;
        Texture2D image_double_damage;
        Texture2D image_invincible;
        Texture2D image_overlay;
        Texture2D image_controls;
        Texture2D videoTexture;
        Texture2D image_volume0;
        Texture2D image_volume1;
        Texture2D image_video_title;
        Texture2D image_loading;
        Effect effect;
        List<splatter> Splatter;
        List<zombie> Zombie = new List<zombie>();
        List<bullet> Bullet = new List<bullet>();
        List<scratch> Scratch = new List<scratch>();
        List<smog> Smog = new List<smog>();
        List<slime> Slime = new List<slime>();
        List<flare> Flare = new List<flare>();
        List<fire> Fire = new List<fire>();
        List<drop> Drop = new List<drop>();
        List<special> Special = new List<special>();
        gun_stats Gun_Stats = new gun_stats();
        stream Stream = new stream();
        bill Bill = new bill();
        message Message = new message();
        ending Ending = new ending();
        Color Gun_Colour;
        Color[] Fire_Color = new Color[] { Color.White,Color.Yellow,Color.Orange,Color.Red,Color.Transparent };
        Video video;
        VideoPlayer video_player = new VideoPlayer();

        /// <summary>
        /// Asks for a 1280x720 back buffer, which matches the 640,360 screen centre and the
        /// full-screen fade rectangle used in Draw.
        /// </summary>
        public Game1() {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            Content.RootDirectory = "Content";
            // The gamer-services component must be registered for the Guide calls used in Update,
            // Init_Game and Init_Title to work.
            Components.Add(new GamerServicesComponent(this));
        }

        /// <summary>
        /// Builds the XACT engine, wave bank and sound bank from files under Content and takes the
        /// Music category and a first cue from them before base.Initialize runs.
        /// </summary>
        protected override void Initialize() {
            MyAudioEngine = new AudioEngine(@"Content\audio.xgs");
            MyWaveBank = new WaveBank(MyAudioEngine,@"Content\Wave Bank.xwb");
            MySoundBank = new SoundBank(MyAudioEngine,@"Content\Sound Bank.xsb");
            Volume = MyAudioEngine.GetCategory("Music");
            // The cue is only fetched here, not played; Init_Title stops it and starts title music
            // in its place.
            Music = MySoundBank.GetCue("music_stage0");
            // base.Initialize calls LoadContent, so the audio objects exist before any content
            // loads.
            base.Initialize();
        }

        /// <summary>
        /// Loads only what the Load state needs to draw, so the progress screen can show before the
        /// rest of the content arrives in Load.
        /// </summary>
        protected override void LoadContent() {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            Font = Content.Load<SpriteFont>("Font");
            image_loading = Content.Load<Texture2D>("loading");
        }

        protected override void UnloadContent() {
        }

        /// <summary>
        /// Runs the per-frame logic in this order: error display, save countdown, state navigation,
        /// the coin angle, guide pausing, and the audio engine update.
        /// </summary>
        protected override void Update(GameTime gameTime) {
            // Error_Show runs whenever an error is flagged, and the next check then blocks all
            // navigation and save handling until Error.Show is cleared.
            if (Error.Show) Error_Show();
            if (!Error.Show && !Guide.IsVisible) {
                // While a save is counting down, navigation is skipped entirely. For example, a
                // value of 3 gives two frames of SAVING, and the save itself runs on the third
                // frame.
                if (SaveGameRequested > 0) {
                    if (SaveGameRequested == 1) SaveData();
                    SaveGameRequested--;
                } else {
                    // Input is ignored while a fade is running; navigation resumes only once both
                    // Fade and FadeTarget are 0.
                    if (Fade == 0 && FadeTarget == 0) {
                        // The profile check runs on every frame that reaches navigation, before
                        // the handler for the current state.
                        Check_Profile();
                        if (State == state.Load) Load();
                        else if (State == state.Splash) Splash_Nav();
                        else if (State == state.Title) Title_Nav();
                        else if (State == state.MIROVIA) MIROVIA_Nav();
                        else if (State == state.Highscores) Highscores_Nav();
                        else Play_Nav();
                    }
                }
            }
            // This sits outside the error and guide checks, so the coin angle keeps turning while
            // an overlay is up. It steps by exactly 1 from 0, so the float equality with 360 is
            // reached.
            if (State == state.Splash || State == state.MIROVIA) {
                Coin++;
                if (Coin == 360) Coin = 0;
            }
            // Opening the guide during unpaused play pauses the game and sets Guide_Paused to mark
            // that the guide caused the pause.
            if (Guide.IsVisible && State == state.Play && !Pause) { Guide_Paused = true; Pause_Game(); }
            // The game unpauses only when the guide has closed and the pause was marked as
            // guide-caused. If the game was already paused when the guide opened, this line leaves
            // it paused.
            if (!Guide.IsVisible && State == state.Play && Pause && Guide_Paused) UnPause_Game();
            // XACT needs the engine updated every frame for cues to keep playing, so this runs
            // whatever the state.
            MyAudioEngine.Update();
            base.Update(gameTime);
        }

        /// <summary>
        /// Draws everything inside one sprite batch, so the saving and loading bars and the fade
        /// box drawn after the state's scene appear on top of it.
        /// </summary>
        protected override void Draw(GameTime gameTime) {
            GraphicsDevice.Clear(Color.Black);
            // Non-premultiplied blending lets the fade box's colour alpha (Fade) act directly as
            // its opacity.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            if (State == state.Load) {
                spriteBatch.Draw(image_loading,Vector2.Zero,Color.White);
                // The percentage uses float division and is truncated to an int: Load_Counter 1
                // gives 4%, 11 gives 50%, and 22 would give 100%. The origin measures only the
                // word LOADING, so the label's position does not shift as the number grows.
                spriteBatch.DrawString(Font,"LOADING " + (int)(Load_Counter / 22f * 100f) + "%",new Vector2(128f, 360f),Color.White,0f,new Vector2(Font.MeasureString("LOADING").X / 2f, Font.MeasureString("0").Y / 2f),0.75f,SpriteEffects.None,0f);
            } else {
                if (State == state.Title) Title_Draw();
                else if (State == state.Splash) Splash_Draw();
                else if (State == state.MIROVIA) MIROVIA_Draw();
                else if (State == state.Highscores) Highscores_Draw();
                else Play_Draw();
            }
            // Both bars are centred at 640,360, with origins at half the bar image and half the
            // text width.
            if (Uses_Data) {
                if (SaveGameRequested > 0) {
                    spriteBatch.Draw(image_mirovia_bar,new Vector2(640f, 360f),null,Color.White,0f,new Vector2((image_mirovia_bar.Width / 2), (image_mirovia_bar.Height / 2)),1f,SpriteEffects.None,0f);
                    spriteBatch.DrawString(Font,"SAVING",new Vector2(640f, 360f),Color.White,0f,new Vector2(Font.MeasureString("SAVING").X / 2f, Font.MeasureString("0").Y / 2f),1f,SpriteEffects.None,0f);
                }
                // LOADING shows only once the player is signed in, Press_Start has been cleared,
                // the data is not yet loaded, and no load error is flagged.
                if (Signed_In && !Press_Start && !DataLoaded && !Error.No_Load) {
                    spriteBatch.Draw(image_mirovia_bar,new Vector2(640f, 360f),null,Color.White,0f,new Vector2((image_mirovia_bar.Width / 2), (image_mirovia_bar.Height / 2)),1f,SpriteEffects.None,0f);
                    spriteBatch.DrawString(Font,"LOADING",new Vector2(640f, 360f),Color.White,0f,new Vector2(Font.MeasureString("LOADING").X / 2f, Font.MeasureString("0").Y / 2f),1f,SpriteEffects.None,0f);
                }
            }
            FadeScreen();
            // Fade is the black box's alpha, which FadeScreen keeps within 0..255.
            if (Fade > 0) spriteBatch.Draw(image_box,new Rectangle(0,0,1280,720),new Color(0,0,0,Fade));
            spriteBatch.End();
            base.Draw(gameTime);
        }

        /// <summary>
        /// Loads one content batch per call at most, so each frame stays short and the progress
        /// screen can redraw between batches. After the initial wait, a batch loads every 11th
        /// call: 10 calls raise Load_Delay to 10, and the 11th loads the batch and resets it to 0.
        /// </summary>
        private void Load() {
            // With Load_Wait at 3, the first three calls do nothing but count it down.
            if (Load_Wait > 0) Load_Wait--;
            else {
                if (Load_Delay < 10) Load_Delay++;
                else {
                    if (Load_Counter == 0) {
                        effect = Content.Load<Effect>("effect_colour");
                        video = Content.Load<Video>("video");
                        image_volume0 = Content.Load<Texture2D>("volume0");
                        image_volume1 = Content.Load<Texture2D>("volume1");
                        image_video_title = Content.Load<Texture2D>("video_title");
                        image_overlay = Content.Load<Texture2D>("overlay");
                        image_invincible = Content.Load<Texture2D>("invincible");
                        image_double_damage = Content.Load<Texture2D>("double_damage");
                        image_glow = Content.Load<Texture2D>("glow");
                        image_monitor = Content.Load<Texture2D>("tv");
                    } else if (Load_Counter == 1) {
                        image_controls = Content.Load<Texture2D>("controls");
                        image_shoot_head2 = Content.Load<Texture2D>("shoot_head2");
                        image_shoot_head = Content.Load<Texture2D>("shoot_head");
                        image_title_top = Content.Load<Texture2D>("title_top");
                        image_gameover = Content.Load<Texture2D>("gameover");
                        image_blood_drop = Content.Load<Texture2D>("blood/blood_drop");
                        image_clap1 = Content.Load<Texture2D>("zombies/clap1");
                        image_clap2 = Content.Load<Texture2D>("zombies/clap2");
                        image_hit_big = Content.Load<Texture2D>("zombies/hit_big");
                        image_flare = Content.Load<Texture2D>("flare");
                        image_slime_wound = Content.Load<Texture2D>("slime_wound");
                    } else if (Load_Counter == 2) {
                        for (int a = 0; a < image_slime.Length; a++) image_slime[a] = Content.Load<Texture2D>("slime" + a.ToString());
                        image_protect_head = Content.Load<Texture2D>("protect_head");
                        image_smog = Content.Load<Texture2D>("smog");
                        image_scratch_line = Content.Load<Texture2D>("scratch_line");
                        image_scratch = Content.Load<Texture2D>("scratch");
                        image_scratch_wound = Content.Load<Texture2D>("scratch_wound");
                        image_pointer = Content.Load<Texture2D>("pointer");
                        image_splatter = Content.Load<Texture2D>("splatter");
                        image_title = Content.Load<Texture2D>("title");
                        image_box = Content.Load<Texture2D>("box");
                        image_control_a = Content.Load<Texture2D>("control_a");
                    } else if (Load_Counter == 3) {
                        image_control_b = Content.Load<Texture2D>("control_b");
                        image_control_x = Content.Load<Texture2D>("control_x");
                        image_control_y = Content.Load<Texture2D>("control_y");
                        image_control_lb = Content.Load<Texture2D>("control_lb");
                        image_control_back = Content.Load<Texture2D>("back");
                        image_menu_pointer = Content.Load<Texture2D>("menu_pointer");
                        image_mirovia_bar = Content.Load<Texture2D>("MIROVIA/mirovia_bar");
                        image_mirovia_back = Content.Load<Texture2D>("MIROVIA/mirovia_back");
                        image_mirovia_arrow = Content.Load<Texture2D>("MIROVIA/mirovia_arrow");
                        image_mirovia_controls = Content.Load<Texture2D>("MIROVIA/mirovia_controls");
                        image_mirovia_coin = Content.Load<Texture2D>("MIROVIA/mirovia_coin");
                        image_mirovia_logo = Content.Load<Texture2D>("MIROVIA/mirovia_logo");
                    } else if (Load_Counter == 4) {
                        // Covers are listed with a space and parentheses, e.g. "MIROVIA/cover
                        // (0)", unlike the other numbered sets; image_covers has one entry per
                        // name in Titles (36).
                        for (int a = 0; a < image_covers.Length; a++) image_covers[a] = Content.Load<Texture2D>("MIROVIA/cover (" + a.ToString() + ")");
                    } else if (Load_Counter == 5) {
                        for (int a = 0; a < image_face1.Length; a++) image_face1[a] = Content.Load<Texture2D>("zombies/face1" + a.ToString());
                    } else if (Load_Counter == 6) {
                        for (int a = 0; a < image_face2.Length; a++) image_face2[a] = Content.Load<Texture2D>("zombies/face2" + a.ToString());
                    } else if (Load_Counter == 7) {
                        for (int a = 0; a < image_walk1.Length; a++) image_walk1[a] = Content.Load<Texture2D>("zombies/walk1" + a.ToString());
                    } else if (Load_Counter == 8) {
                        for (int a = 0; a < image_walk2.Length; a++) image_walk2[a] = Content.Load<Texture2D>("zombies/walk2" + a.ToString());
                    } else if (Load_Counter == 9) {
                        for (int a = 0; a < image_hit.Length; a++) image_hit[a] = Content.Load<Texture2D>("zombies/hit" + a.ToString());
                    } else if (Load_Counter == 10) {
                        // Flesh textures, like the covers, use names of the form "zombies/flesh
                        // (0)" rather than a plain number suffix.
                        for (int a = 0; a < image_flesh.Length; a++) image_flesh[a] = Content.Load<Texture2D>("zombies/flesh (" + a.ToString() + ")");
                    } else if (Load_Counter == 11) {
                        for (int a = 0; a < image_blood.Length; a++) image_blood[a] = Content.Load<Texture2D>("blood/blood" + a.ToString());
                    } else if (Load_Counter == 12) {
                        for (int a = 0; a < image_gun.Length; a++) image_gun[a] = Content.Load<Texture2D>("guns/gun" + a.ToString());
                    } else if (Load_Counter == 13) {
                        for (int a = 0; a < image_wound.Length; a++) image_wound[a] = Content.Load<Texture2D>("guns/wound" + a.ToString());
                    } else if (Load_Counter == 14) {
                        for (int a = 0; a < image_bullet.Length; a++) image_bullet[a] = Content.Load<Texture2D>("guns/bullet" + a.ToString());
                    } else if (Load_Counter == 15) {
                        for (int a = 0; a < image_level.Length; a++) image_level[a] = Content.Load<Texture2D>("levels/level" + a.ToString());
                    } else if (Load_Counter == 16) {
                        for (int a = 0; a < image_foreground.Length; a++) image_foreground[a] = Content.Load<Texture2D>("foreground" + a.ToString());
                    } else if (Load_Counter == 17) {
                        for (int a = 0; a < image_background.Length; a++) image_background[a] = Content.Load<Texture2D>("background" + a.ToString());
                    } else if (Load_Counter == 18) {
                        // Bill names are one-based, so index 0 loads "bills/1" and index 44 loads
                        // "bills/45".
                        for (int a = 0; a < image_bill.Length; a++) image_bill[a] = Content.Load<Texture2D>("bills/" + (a + 1).ToString());
                    } else if (Load_Counter == 19) {
                        for (int a = 0; a < image_slide.Length; a++) image_slide[a] = Content.Load<Texture2D>("flash" + a.ToString());
                    } else if (Load_Counter == 20) {
                        for (int a = 0; a < image_tv.Length; a++) image_tv[a] = Content.Load<Texture2D>("tv/" + a.ToString());
                    } else if (Load_Counter == 21) {
                        for (int a = 0; a < image_special.Length; a++) image_special[a] = Content.Load<Texture2D>("special" + a.ToString());
                    }
                    // The counter advances after every batch, so Draw's percentage moves once per
                    // batch.
                    Load_Counter++;
                    Load_Delay = 0;
                    // After batch 21 the counter reaches 22. The game setup then runs once and a
                    // fade to Splash starts, which holds off navigation until the fade ends.
                    if(Load_Counter == 22) {
                        Init_Game();
                        FadeTo(state.Splash);
                    }
                }
            }
        }

        /// <summary>
        /// In trial mode, I_Bought_The_Game is set to false. Both score tables are then filled with
        /// new score objects, Infected is given its starting value, and guide notifications are
        /// placed at the bottom centre.
        /// </summary>
        private void Init_Game() {
            if (Guide.IsTrialMode) I_Bought_The_Game = false;
            // The loop length comes from Highscore.Score, so savegamedata.Scores must be at least
            // that long or the second assignment throws.
            for (int a = 0; a < Highscore.Score.Length; a++) {
                Highscore.Score[a] = new score();
                savegamedata.Scores[a] = new score();
            }
            Infected = 1347660;
            Guide.NotificationPosition = NotificationPosition.BottomCenter;
        }

        /// <summary>
        /// Resets the fields for a new game, rebuilds the bill order, switches the music to the
        /// title cue, and sets State to Title directly rather than through a fade.
        /// </summary>
        private void Init_Title() {
            if (Music.IsPaused) Music.Resume();
            Menu_Selection = 0;
            Score1 = 0;
            Score2 = 0;
            Chain = 0;
            // Level starts at -1 and Secondary_Pad at -1, which is not a pad index (Primary_Pad
            // starts at 0).
            Level = -1;
            Secondary_Pad = -1;
            Player1_Lives = 9;
            Player2_Lives = 9;
            Player1_To_Kill = Zombie_Kill_Max;
            Player2_To_Kill = Zombie_Kill_Max;
            Player1_Final_Dead = false;
            Player2_Final_Dead = false;
            GameOver_Counter = GameOver_Counter_Max;
            Help_Counter = 5;
            Stream = new stream();
            Bill = new bill();

            // Builds a random ordering of every bill index by drawing without replacement. For
            // example, with 45 bills, Unpicked starts as 0..44 and each pass moves one random
            // entry into Bill.Pool, so the pool ends as a permutation with no repeats.
            List<int> Unpicked = new List<int>();
            for(int a = 0; a < image_bill.Length; a++) Unpicked.Add(a);
            for(int a = 0; a < image_bill.Length; a++) {
                // Count - 1 is passed as the upper bound, so GetRandomInteger must treat it as
                // inclusive for the last remaining entry to be pickable. With 3 left as [4,9,12],
                // index 1 moves 9 and leaves [4,12].
                int index = MyMath.GetRandomInteger(0,Unpicked.Count - 1);
                Bill.Pool.Add(Unpicked[index]);
                Unpicked.RemoveAt(index);
            }
            // The current cue is stopped at once, without any release fade, before a new title cue
            // is fetched and played.
            Music.Stop(AudioStopOptions.Immediate);
            Music = MySoundBank.GetCue("music_title");
            Music.Play();
            State = state.Title;
        }
    }
}
