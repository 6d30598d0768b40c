/*
 * Describes one character, enemy or player, as a large set of public fields. The enemy constructor
 * picks speed, life and slime shot settings from a chain of checks on Number, then sets the facing
 * direction from which side of x zero the enemy starts on. It also sizes Penetration, Hit_Radius
 * and Slime_Offset by whether Number is above 47. The player constructor sets a fixed life, hit
 * radius, death wait and flip and leaves the enemy-only fields at their defaults.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace Outbreak_On_Uranus {
    /// <summary>
    /// One class serves as both enemy and player: the two-argument constructor builds an enemy
    /// from its type number, the pad overload builds a player.
    /// </summary>
    class zombie {
        /// <summary>
        /// Wounded starts true and Remove, Is_Dying, Is_Dead and Auto_Aim start false; the
        /// remaining flags default to false.
        /// </summary>
        public bool Wounded = true, Is_Dying = false, Is_Dead = false, Hit_Right, Can_Slime, Is_Picking_Up_Drop = false,
            Big_Hit, Clap, Show_Help, Walk12, Remove = false, Auto_Aim = false;
        /// <summary>
        /// Scratch_Max defaults to 60 and is overridden only for types 48 to 56; Death_Wait 600 is
        /// the enemy value, which the player constructor lowers to 120; Help 600 and VO_Delay 180
        /// are fixed starting values.
        /// </summary>
        public int Number, Penetration, Slime_Counter, Flame_Counter, Drop, Ammo, Hit_Radius, Scratch_Max = 60, Scratch_Counter,
            Clap_Counter = 0, Death_Wait = 600, Face, Help = 600, VO_Delay = 180, Help_Rot, Slime_Offset, Shake,
            Slime_Number;
        /// <summary>
        /// Death_Counter and Death_Counter_Max both start at 30.
        /// </summary>
        public float Hit = 0, Distance, Rotation, Sort_Counter = 0, Slime_Speed, Life, Life_Max, Speed, Death_Counter = 30,
            Death_Counter_Max = 30;
        public Texture2D Wound_Layer, Final;
        public Vector2 Position, Old_Position, Direction;
        /// <summary>
        /// Both lists are created at declaration, so they are empty rather than null on either
        /// constructor path.
        /// </summary>
        public List<wound> Wound = new List<wound>();
        public List<blood> Blood = new List<blood>();
        /// <summary>
        /// Neither constructor assigns the two render targets, so they start null.
        /// </summary>
        public RenderTarget2D renderTarget1;
        public RenderTarget2D renderTarget2;
        /// <summary>
        /// Enemies keep the default SpriteEffects.None; only the player constructor sets
        /// FlipHorizontally.
        /// </summary>
        public SpriteEffects Flip;

        /// <summary>
        /// Player-side fields: the enemy constructor never touches them, and the player constructor
        /// sets only Is_Player and Pad among them.
        /// </summary>
        public bool Is_Player, Start_Pressed, Back_Pressed, B_Pressed, X_Pressed, A_Pressed;
        public int Pad, Gun, Reload, Spawn_Timer, Spawn_Flash, Double_Damage_Counter, Invincible_Counter,
            Invincible_Rot, Invincible_Shake;

        /// <summary>
        /// Boss_Enter starts true and Boss_Wound at 10; the slime delay fields that follow are
        /// filled by every enemy type that sets Can_Slime, not only by types 48 and up.
        /// </summary>
        public bool Boss_Enter = true, Boss_Is_Spraying;
        public int Boss_Move, Shots, Slime_Shot_Delay, Slime_Shot_Delay_Max, Slime_Spray_Delay, Slime_Spray_Delay_Max;
        public float Boss_Wound = 10, Slime_Angle_Inc, Slime_Angle_Start, Slime_Shots_Max, Boss_Max_Life;
        /// <summary>
        /// Neither constructor assigns these audio cues, so both start null.
        /// </summary>
        public Cue Flamer, Voice;

        /// <summary>
        /// Builds an enemy of type Number; a number with no matching block keeps Speed and Life at
        /// zero, Can_Slime false and so ends with a zero Direction.
        /// </summary>
        public zombie(int number, Vector2 position) {
            Number = number;
            Position = position;
            // Only Y is nudged by MyMath.Lerp(-1, 1); X is kept as given, so the left-or-right
            // check at the end sees the same value.
            Position.Y += MyMath.Lerp(-1, 1);
            // Type 0 sets speed 4 and life 8 with no slime settings, so Can_Slime stays false.
            if (Number == 0) {
                Speed = 4;
                Life = 8;
            }
            // Types 1 and 2 share speed 1 and differ only in life, 9 versus 11.
            if (Number == 1) {
                Speed = 1;
                Life = 9;
            }
            if (Number == 2) {
                Speed = 1;
                Life = 11;
            }
            // Type 3 enables slime with Slime_Number 0, shot speed 4, one shot, spray delay 180,
            // shot delay 0, start angle 85 and no increment; as in every slime block, both delay
            // counters then start equal to their maximums.
            if (Number == 3) {
                Speed = 1;
                Life = 15;
                Can_Slime = true;
                Slime_Number = 0;
                Slime_Speed = 4;
                Slime_Shots_Max = 1;
                Slime_Spray_Delay_Max = 180;
                Slime_Shot_Delay_Max = 0;
                Slime_Angle_Start = 85;
                Slime_Angle_Inc = 0;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            if (Number == 4) {
                Speed = 1;
                Life = 12;
            }
            // Type 5 moves at speed 2 and has a faster shot speed, 8, with spray delay 200 and
            // start angle 90.
            if (Number == 5) {
                Speed = 2;
                Life = 12;
                Can_Slime = true;
                Slime_Number = 0;
                Slime_Speed = 8;
                Slime_Shots_Max = 1;
                Slime_Spray_Delay_Max = 200;
                Slime_Shot_Delay_Max = 0;
                Slime_Angle_Start = 90;
                Slime_Angle_Inc = 0;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 6 sets three shots with shot delay 60, spray delay 180, start angle 65 and
            // increment 0, and the lowest life of the slime types below 8, 7.
            if (Number == 6) {
                Speed = 1;
                Life = 7;
                Can_Slime = true;
                Slime_Number = 0;
                Slime_Speed = 5;
                Slime_Shots_Max = 3;
                Slime_Spray_Delay_Max = 180;
                Slime_Shot_Delay_Max = 60;
                Slime_Angle_Start = 65;
                Slime_Angle_Inc = 0;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 7 trades life for speed: speed 7 with only 3 life.
            if (Number == 7) {
                Speed = 7;
                Life = 3;
            }
            // Type 8 sets Auto_Aim alongside slime; Slime_Number 5 appears only on types that also
            // set Auto_Aim, namely 8, 9, 15, 25, 28, 43, 46 and 55.
            if (Number == 8) {
                Speed = 2;
                Life = 7;
                Auto_Aim = true;
                Can_Slime = true;
                Slime_Number = 5;
                Slime_Speed = 5;
                Slime_Shots_Max = 1;
                Slime_Spray_Delay_Max = 200;
                Slime_Shot_Delay_Max = 30;
                Slime_Angle_Start = 85;
                Slime_Angle_Inc = 0;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 9 repeats type 8's aiming setup but at speed 1, life 9, shot speed 4, spray
            // delay 180 and shot delay 0.
            if (Number == 9) {
                Speed = 1;
                Life = 9;
                Auto_Aim=true;
                Can_Slime = true;
                Slime_Number = 5;
                Slime_Speed = 4;
                Slime_Shots_Max = 1;
                Slime_Spray_Delay_Max = 180;
                Slime_Shot_Delay_Max = 0;
                Slime_Angle_Start = 85;
                Slime_Angle_Inc = 0;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 10 has speed 1 with life 19.
            if (Number == 10) {
                Speed = 1;
                Life = 19;
            }
            if (Number == 11) {
                Speed = 3;
                Life = 12;
            }
            // Type 12 has the most shots of any type below 48, eight, with start angle 160,
            // increment 30 and both delays at 90.
            if (Number == 12) {
                Speed = 1;
                Life = 10;
                Can_Slime = true;
                Slime_Number = 3;
                Slime_Speed = 6;
                Slime_Shots_Max = 8;
                Slime_Spray_Delay_Max = 90;
                Slime_Shot_Delay_Max = 90;
                Slime_Angle_Start = 160;
                Slime_Angle_Inc = 30;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            if (Number == 13) {
                Speed = 3;
                Life = 14;
            }
            if (Number == 14) {
                Speed = 1;
                Life = 18;
            }
            // Type 15 is an aiming type with only life 4 and spray delay 200.
            if (Number == 15) {
                Speed = 2;
                Life = 4;
                Auto_Aim = true;
                Can_Slime = true;
                Slime_Number = 5;
                Slime_Speed = 5;
                Slime_Shots_Max = 1;
                Slime_Spray_Delay_Max = 200;
                Slime_Shot_Delay_Max = 0;
                Slime_Angle_Start = 85;
                Slime_Angle_Inc = 0;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Types 16 and 17 pair high speed with low life: speed 6 life 4, and speed 10 life 3.
            if (Number == 16) {
                Speed = 6;
                Life = 4;
            }
            if (Number == 17) {
                Speed = 10;
                Life = 3;
            }
            // Type 18 sets two shots, start angle 120, increment 60, spray delay 120 and shot
            // delay 0.
            if (Number == 18) {
                Speed = 2;
                Life = 8;
                Can_Slime = true;
                Slime_Number = 0;
                Slime_Speed = 5;
                Slime_Shots_Max = 2;
                Slime_Spray_Delay_Max = 120;
                Slime_Shot_Delay_Max = 0;
                Slime_Angle_Start = 120;
                Slime_Angle_Inc = 60;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            if (Number == 19) {
                Speed = 1;
                Life = 18;
            }
            if (Number == 20) {
                Speed = 3;
                Life = 10;
            }
            if (Number == 21) {
                Speed = 3;
                Life = 13;
            }
            // Type 22 sets one shot at speed 5 with spray delay 120 and start angle 115.
            if (Number == 22) {
                Speed = 2;
                Life = 10;
                Can_Slime = true;
                Slime_Number = 0;
                Slime_Speed = 5;
                Slime_Shots_Max = 1;
                Slime_Spray_Delay_Max = 120;
                Slime_Shot_Delay_Max = 0;
                Slime_Angle_Start = 115;
                Slime_Angle_Inc = 0;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            if (Number == 23) {
                Speed = 4;
                Life = 8;
            }
            if (Number == 24) {
                Speed = 4;
                Life = 6;
            }
            // Type 25 is an aiming type at speed 1 with the slowest aimed shot speed, 3.
            if (Number == 25) {
                Speed = 1;
                Life = 7;
                Auto_Aim = true;
                Can_Slime = true;
                Slime_Number = 5;
                Slime_Speed = 3;
                Slime_Shots_Max = 1;
                Slime_Spray_Delay_Max = 200;
                Slime_Shot_Delay_Max = 0;
                Slime_Angle_Start = 85;
                Slime_Angle_Inc = 0;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            if (Number == 26) {
                Speed = 6;
                Life = 6;
            }
            if (Number == 27) {
                Speed = 1;
                Life = 20;
            }
            // Type 28 combines Auto_Aim with two shots, shot delay 30, spray delay 300, start
            // angle 115 and increment 30.
            if (Number == 28) {
                Speed = 1;
                Life = 10;
                Auto_Aim = true;
                Can_Slime = true;
                Slime_Number = 5;
                Slime_Speed = 5;
                Slime_Shots_Max = 2;
                Slime_Spray_Delay_Max = 300;
                Slime_Shot_Delay_Max = 30;
                Slime_Angle_Start = 115;
                Slime_Angle_Inc = 30;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 29 uses Slime_Number 2, which otherwise appears only on types 48, 49 and 51,
            // with shot speed 9 and spray delay 60.
            if (Number == 29) {
                Speed = 3;
                Life = 14;
                Can_Slime = true;
                Slime_Number = 2;
                Slime_Speed = 9;
                Slime_Shots_Max = 1;
                Slime_Spray_Delay_Max = 60;
                Slime_Shot_Delay_Max = 0;
                Slime_Angle_Start = 90;
                Slime_Angle_Inc = 0;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            if (Number == 30) {
                Speed = 4;
                Life = 6;
            }
            // Types 31 and 34 have identical slime settings and life 6, differing only in speed, 1
            // versus 2.
            if (Number == 31) {
                Speed = 1;
                Life = 6;
                Can_Slime = true;
                Slime_Number = 0;
                Slime_Speed = 3;
                Slime_Shots_Max = 3;
                Slime_Spray_Delay_Max = 300;
                Slime_Shot_Delay_Max = 5;
                Slime_Angle_Start = 85;
                Slime_Angle_Inc = 20;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 32 has the lowest life of any type, 2.
            if (Number == 32) {
                Speed = 5;
                Life = 2;
            }
            if (Number == 33) {
                Speed = 5;
                Life = 4;
            }
            if (Number == 34) {
                Speed = 2;
                Life = 6;
                Can_Slime = true;
                Slime_Number = 0;
                Slime_Speed = 3;
                Slime_Shots_Max = 3;
                Slime_Spray_Delay_Max = 300;
                Slime_Shot_Delay_Max = 5;
                Slime_Angle_Start = 85;
                Slime_Angle_Inc = 20;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 35 pairs speed 10 with Slime_Number 4 at shot speed 1 and spray delay 20;
            // Slime_Number 4 appears elsewhere only on type 53.
            if (Number == 35) {
                Speed = 10;
                Life = 3;
                Can_Slime = true;
                Slime_Number = 4;
                Slime_Speed = 1;
                Slime_Shots_Max = 1;
                Slime_Spray_Delay_Max = 20;
                Slime_Shot_Delay_Max = 0;
                Slime_Angle_Start = 90;
                Slime_Angle_Inc = 0;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 36 has life 22, the highest among types 0 to 46.
            if (Number == 36) {
                Speed = 1;
                Life = 22;
            }
            // Type 37 sets four shots with shot delay 6, start angle 85, increment 20 and spray
            // delay 400.
            if (Number == 37) {
                Speed = 1;
                Life = 10;
                Can_Slime = true;
                Slime_Number = 3;
                Slime_Speed = 3;
                Slime_Shots_Max = 4;
                Slime_Spray_Delay_Max = 400;
                Slime_Shot_Delay_Max = 6;
                Slime_Angle_Start = 85;
                Slime_Angle_Inc = 20;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            if (Number == 38) {
                Speed = 7;
                Life = 5;
            }
            // Type 39 matches type 3's slime pattern except for shot speed 3, and has life 12
            // instead of 15.
            if (Number == 39) {
                Speed = 1;
                Life = 12;
                Can_Slime = true;
                Slime_Number = 0;
                Slime_Speed = 3;
                Slime_Shots_Max = 1;
                Slime_Spray_Delay_Max = 180;
                Slime_Shot_Delay_Max = 0;
                Slime_Angle_Start = 85;
                Slime_Angle_Inc = 0;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 40 sets three shots with shot delay 30, spray delay 90, start angle 100 and
            // increment 5.
            if (Number == 40) {
                Speed = 2;
                Life = 10;
                Can_Slime = true;
                Slime_Number = 0;
                Slime_Speed = 5;
                Slime_Shots_Max = 3;
                Slime_Spray_Delay_Max = 90;
                Slime_Shot_Delay_Max = 30;
                Slime_Angle_Start = 100;
                Slime_Angle_Inc = 5;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Types 41 and 45 share the same slime settings, start angle 115 and spray delay 180,
            // differing only in speed 2 versus 3 and life 9 versus 10.
            if (Number == 41) {
                Speed = 2;
                Life = 9;
                Can_Slime = true;
                Slime_Number = 0;
                Slime_Speed = 3;
                Slime_Shots_Max = 1;
                Slime_Spray_Delay_Max = 180;
                Slime_Shot_Delay_Max = 0;
                Slime_Angle_Start = 115;
                Slime_Angle_Inc = 0;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 42 uses start angle 65 with life 13.
            if (Number == 42) {
                Speed = 1;
                Life = 13;
                Can_Slime = true;
                Slime_Number = 0;
                Slime_Speed = 3;
                Slime_Shots_Max = 1;
                Slime_Spray_Delay_Max = 180;
                Slime_Shot_Delay_Max = 0;
                Slime_Angle_Start = 65;
                Slime_Angle_Inc = 0;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 43 is an aiming type with start angle 65 and life 6.
            if (Number == 43) {
                Speed = 3;
                Life = 6;
                Auto_Aim = true;
                Slime_Number = 5;
                Can_Slime = true;
                Slime_Speed = 4;
                Slime_Shots_Max = 1;
                Slime_Spray_Delay_Max = 200;
                Slime_Shot_Delay_Max = 0;
                Slime_Angle_Start = 65;
                Slime_Angle_Inc = 0;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            if (Number == 44) {
                Speed = 10;
                Life = 4;
            }
            if (Number == 45) {
                Speed = 3;
                Life = 10;
                Can_Slime = true;
                Slime_Number = 0;
                Slime_Speed = 3;
                Slime_Shots_Max = 1;
                Slime_Spray_Delay_Max = 180;
                Slime_Shot_Delay_Max = 0;
                Slime_Angle_Start = 115;
                Slime_Angle_Inc = 0;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 46 is an aiming type with spray delay 90.
            if (Number == 46) {
                Speed = 3;
                Life = 8;
                Auto_Aim = true;
                Slime_Number = 5;
                Can_Slime = true;
                Slime_Speed = 4;
                Slime_Shots_Max = 1;
                Slime_Spray_Delay_Max = 90;
                Slime_Shot_Delay_Max = 0;
                Slime_Angle_Start = 85;
                Slime_Angle_Inc = 0;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 47 has life 35, the most of any type below 48, and equals stream's Boss_Number
            // of 47, yet it takes the smaller radius branch below because that check is Number >
            // 47.
            if (Number == 47) {
                Speed = 1;
                Life = 35;
            }
            // Types 48 to 56 each set their own Scratch_Max and life in the hundreds; together
            // with the Number > 47 branch below they also get doubled radius values.
            if (Number == 48) {
                Scratch_Max = 60;
                Speed = 5;
                Life = 300;
                Can_Slime = true;
                Slime_Number = 2;
                Slime_Speed = 6;
                Slime_Shots_Max = 3;
                Slime_Spray_Delay_Max = 90;
                Slime_Shot_Delay_Max = 10;
                Slime_Angle_Start = 120;
                Slime_Angle_Inc = 30;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 49 sets 12 shots with shot delay 1, start angle 102, increment 2 and spray
            // delay 900, the longest of any type.
            if (Number == 49) {
                Scratch_Max = 45;
                Speed = 7;
                Life = 300;
                Can_Slime = true;
                Slime_Number = 2;
                Slime_Speed = 3;
                Slime_Shots_Max = 12;
                Slime_Spray_Delay_Max = 900;
                Slime_Shot_Delay_Max = 1;
                Slime_Angle_Start = 102;
                Slime_Angle_Inc = 2;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 50 sets 12 shots from start angle 180 in steps of 30; 12 times 30 totals 360.
            if (Number == 50) {
                Scratch_Max = 120;
                Speed = 5;
                Life = 350;
                Can_Slime = true;
                Slime_Number = 3;
                Slime_Speed = 3;
                Slime_Shots_Max = 12;
                Slime_Spray_Delay_Max = 140;
                Slime_Shot_Delay_Max = 0;
                Slime_Angle_Start = 180;
                Slime_Angle_Inc = 30;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 51 has shot speed 16, the fastest of any type, with three shots and increment
            // 10.
            if (Number == 51) {
                Scratch_Max = 40;
                Speed = 4;
                Life = 350;
                Can_Slime = true;
                Slime_Number = 2;
                Slime_Speed = 16;
                Slime_Shots_Max = 3;
                Slime_Spray_Delay_Max = 300;
                Slime_Shot_Delay_Max = 1;
                Slime_Angle_Start = 100;
                Slime_Angle_Inc = 10;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 52 is the only type with Slime_Number 1, and has life 400 with both delays at
            // 15.
            if (Number == 52) {
                Scratch_Max = 60;
                Speed = 6;
                Life = 400;
                Can_Slime = true;
                Slime_Number = 1;
                Slime_Speed = 8;
                Slime_Shots_Max = 2;
                Slime_Spray_Delay_Max = 15;
                Slime_Shot_Delay_Max = 15;
                Slime_Angle_Start = 95;
                Slime_Angle_Inc = 10;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 53 has Scratch_Max 140, the largest of any type, and 12 shots with both delays
            // at 22.
            if (Number == 53) {
                Scratch_Max = 140;
                Speed = 8;
                Life = 350;
                Can_Slime = true;
                Slime_Number = 4;
                Slime_Speed = 1;
                Slime_Shots_Max = 12;
                Slime_Spray_Delay_Max = 22;
                Slime_Shot_Delay_Max = 22;
                Slime_Angle_Start = 180;
                Slime_Angle_Inc = 30;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 54 sets two shots, start angle 120, increment 60, spray delay 15 and shot delay
            // 1.
            if (Number == 54) {
                Scratch_Max = 40;
                Speed = 4;
                Life = 400;
                Can_Slime = true;
                Slime_Number = 0;
                Slime_Speed = 6;
                Slime_Shots_Max = 2;
                Slime_Spray_Delay_Max = 15;
                Slime_Shot_Delay_Max = 1;
                Slime_Angle_Start = 120;
                Slime_Angle_Inc = 60;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 55 is the only type from 48 up with Auto_Aim, and has life 450.
            if (Number == 55) {
                Scratch_Max = 60;
                Speed = 6;
                Life = 450;
                Auto_Aim = true;
                Can_Slime = true;
                Slime_Number = 5;
                Slime_Speed = 6;
                Slime_Shots_Max = 1;
                Slime_Spray_Delay_Max = 80;
                Slime_Shot_Delay_Max = 0;
                Slime_Angle_Start = 90;
                Slime_Angle_Inc = 0;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Type 56 has the most life of any type, 500, and the smallest Scratch_Max, 30.
            if (Number == 56) {
                Scratch_Max = 30;
                Speed = 7;
                Life = 500;
                Can_Slime = true;
                Slime_Number = 3;
                Slime_Speed = 6;
                Slime_Shots_Max = 7;
                Slime_Spray_Delay_Max = 90;
                Slime_Shot_Delay_Max = 1;
                Slime_Angle_Start = 160;
                Slime_Angle_Inc = 20;
                Slime_Shot_Delay = Slime_Shot_Delay_Max;
                Slime_Spray_Delay = Slime_Spray_Delay_Max;
            }
            // Enemies starting left of x 0 move right at Speed and all others move left; for
            // example type 7 at x -100 gets Direction (7, 0), while at x 1380 it gets (-7, 0).
            if (position.X < 0) Direction = new Vector2(Speed, 0); else Direction = new Vector2(-Speed, 0);
            // Slime_Counter is seeded by MyMath.GetRandomInteger(60, 240) for every enemy,
            // including types without Can_Slime.
            Slime_Counter = MyMath.GetRandomInteger(60, 240);
            // Number 48 and up get Penetration 80, Hit_Radius 120 and Slime_Offset 80; every other
            // number, 47 included, gets half of each.
            if (Number > 47) {
                Penetration = 80;
                Hit_Radius = 120;
                Slime_Offset = 80;
            } else {
                Penetration = 40;
                Hit_Radius = 60;
                Slime_Offset = 40;
            }
            // Face comes from MyMath.GetRandomInteger(0, 1); the player constructor fixes it at 0.
            Face = MyMath.GetRandomInteger(0, 1);
        }
        /// <summary>
        /// Builds a player: it stores Number and the pad index and sets Is_Player, but sets no
        /// Speed, Direction or slime fields.
        /// </summary>
        public zombie(int number, Vector2 position,int pad) {
            Number = number;
            Position = position;
            Pad = pad;
            Is_Player = true;
            // Life and Life_Max are both 15, so a player starts at full life.
            Life = 15;
            Life_Max = 15;
            // Hit_Radius matches the enemy value of 60 for types up to 47; Penetration is not set
            // here, so it stays zero.
            Hit_Radius = 60;
            Face = 0;
            // Death_Wait is lowered from the field default of 600 to 120.
            Death_Wait = 120;
            Flip = SpriteEffects.FlipHorizontally;
        }
    }
}
