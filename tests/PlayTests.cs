/*
 * Plays short stretches of a game through a GameDriver and checks the per-frame update of players
 * and zombies. It covers movement limits, shooting and gun pickups, specials, damage, death and
 * respawn, pausing, two-pad play, slime, knockback, list sorting and the boss. Players are entries
 * in the same Zombie list as the enemies and are found through the Player1 and Player2 indexes.
 * That is why several tests check that these indexes follow their objects when the list is
 * re-sorted or shrinks. Play stops the stream's own releases, drops and specials by pushing their
 * counters far out, so a test can make exactly one thing appear by setting a counter to 1 for a
 * single frame.
 */
using System;
using System.Collections;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Outbreak_On_Uranus.Tests
{
    /// <summary>Zombie_Move, the players' and the zombies' half.</summary>
    public class PlayTests
    {
        /// <summary>
        /// The one list that holds both the players and the zombies.
        /// </summary>
        static IList Zombies(GameDriver game) { return game.Get<IList>("Zombie"); }

        /// <summary>
        /// Player1 or Player2 holds that player's index in the Zombie list, so the object is looked
        /// up afresh on each call.
        /// </summary>
        static object Player(GameDriver game, int n = 1) { return Zombies(game)[game.Get<int>("Player" + n)]; }

        /// <summary>Play with the controls banner gone and no spawns, drops or specials of their own.</summary>
        static GameDriver Play(bool trial = true)
        {
            GameDriver game = new GameDriver(trial);
            game.ToPlay();
            GameDriver.SetOf(game.Get<object>("Message"), "Active", false);
            object stream = game.Get<object>("Stream");
            // At 100000 frames, none of these three counters runs out during any test here; a test
            // sets one to 1 when it wants exactly one item.
            foreach (string counter in new[] { "Release_Counter", "Drop_Counter", "Special_Counter" })
                GameDriver.SetOf(stream, counter, 100000);
            return game;
        }

        /// <summary>Zombie_Stream spawns one zombie of this type; it is put here.</summary>
        static object Spawn(GameDriver game, int type, float x, float y)
        {
            object stream = game.Get<object>("Stream");
            // Equal minimum and maximum fix the type of the released zombie.
            GameDriver.SetOf(stream, "Zombie_Min", type);
            GameDriver.SetOf(stream, "Zombie_Max", type);
            // A counter of 1 releases on the next frame; it is pushed back out at once so that
            // only one zombie appears.
            GameDriver.SetOf(stream, "Release_Counter", 1);
            game.Frames(1);
            GameDriver.SetOf(stream, "Release_Counter", 100000);
            // The new zombie is read from the end of the list before any later frame re-sorts it,
            // and it is moved only after its type is checked.
            object z = Zombies(game)[Zombies(game).Count - 1];
            Assert.Equal(type, GameDriver.Of<int>(z, "Number"));
            GameDriver.SetOf(z, "Position", new Vector2(x, y));
            return z;
        }

        [Fact]
        public void The_left_stick_moves_and_turns_the_player_within_the_field()
        {
            using (GameDriver game = Play())
            {
                object p = Player(game);
                // FlipHorizontally is the starting facing; pushing left clears it.
                Vector2 start = GameDriver.Of<Vector2>(p, "Position");
                Assert.Equal(SpriteEffects.FlipHorizontally, GameDriver.Of<SpriteEffects>(p, "Flip"));
                // Full left on pad 0 for 20 frames must cover more than 80 pixels, which is over 4
                // per frame.
                game.Axis(0, GameDriver.LeftX, -32767);
                game.Frames(20);
                Assert.True(GameDriver.Of<Vector2>(p, "Position").X < start.X - 80);
                Assert.Equal(SpriteEffects.None, GameDriver.Of<SpriteEffects>(p, "Flip"));
                game.Axis(0, GameDriver.LeftX, 0);
                // 100 frames of holding up is more than enough to reach the top limit from the
                // start position.
                game.Axis(0, GameDriver.LeftY, -32767);
                game.Frames(100);
                // Held within the band the zombies walk in; standing still keeps the facing.
                Assert.Equal(157, GameDriver.Of<Vector2>(p, "Position").Y);
                Assert.Equal(SpriteEffects.None, GameDriver.Of<SpriteEffects>(p, "Flip"));
            }
        }

        /// <summary>Puts a drop of this gun where the player stands and waits for the pickup.</summary>
        static void Take(GameDriver game, int gun)
        {
            // A counter of 1 makes the stream drop one item on the next frame, and it lands at the
            // end of the Drop list.
            GameDriver.SetOf(game.Get<object>("Stream"), "Drop_Counter", 1);
            game.Frames(1);
            IList drops = game.Get<IList>("Drop");
            object drop = drops[drops.Count - 1];
            // The gun and position are overwritten so that the drop carries this gun and touches
            // the player.
            GameDriver.SetOf(drop, "Gun", gun);
            GameDriver.SetOf(drop, "Position", GameDriver.Of<Vector2>(Player(game), "Position"));
            // The pickup takes more than one frame: up to three to change the gun, after which the
            // drop is marked Picked_Up.
            Assert.True(game.Until(() => GameDriver.Of<int>(Player(game), "Gun") == gun, 3));
            Assert.True(GameDriver.Of<bool>(drop, "Picked_Up"));
        }

        [Fact]
        public void A_pickup_takes_its_own_drop_when_an_older_one_is_culled_meanwhile()
        {
            using (GameDriver game = Play())
            {
                IList drops = game.Get<IList>("Drop");
                // Two drops come in two frames, so the older one is at index 0 and the one to pick
                // up is at 1.
                for (int i = 0; i < 2; i++)
                {
                    GameDriver.SetOf(game.Get<object>("Stream"), "Drop_Counter", 1);
                    game.Frames(1);
                }
                object old = drops[0], own = drops[1];
                GameDriver.SetOf(own, "Gun", 3);
                GameDriver.SetOf(own, "Position", GameDriver.Of<Vector2>(Player(game), "Position"));
                // One frame on the player starts the pickup, but it does not finish in that frame.
                game.Frames(1);
                Assert.True(GameDriver.Of<bool>(own, "Being_Picked_Up"));
                // The older drop scrolls off and is culled before the pickup completes.
                GameDriver.SetOf(old, "Position", new Vector2(-200, 400));
                game.Frames(1);
                // With the old drop removed, the player's drop moves from index 1 to 0, yet the
                // pickup still completes with gun 3 and marks that same drop.
                Assert.DoesNotContain(old, drops.Cast<object>());
                Assert.Equal(3, GameDriver.Of<int>(Player(game), "Gun"));
                Assert.True(GameDriver.Of<bool>(own, "Picked_Up"));
            }
        }

        [Fact]
        public void The_right_trigger_fires_each_gun_taken_from_drops_until_its_ammo_runs_out()
        {
            using (GameDriver game = Play())
            {
                object p = Player(game);
                // A fresh gun_stats supplies the Reload and Ammo tables, indexed by gun number, to
                // check the player against.
                object stats = Activator.CreateInstance(typeof(Game1).Assembly.GetType("Outbreak_On_Uranus.gun_stats"));
                int[] reload = GameDriver.Of<int[]>(stats, "Reload"), ammo = GameDriver.Of<int[]>(stats, "Ammo");
                // Gun 0 fires on the first frame of the trigger, shooting right with one muzzle
                // flare.
                game.Axis(0, GameDriver.RightTrigger, 32767);
                game.Frames(1);
                object shot = game.Get<IList>("Bullet").Cast<object>().Last();
                Assert.Equal(0, GameDriver.Of<int>(shot, "Gun"));
                Assert.True(GameDriver.Of<Vector2>(shot, "Direction").X > 0);
                Assert.Equal(1, game.Get<IList>("Flare").Count);
                // With the trigger held, gun 0 fires again after reload[0] frames, and its Ammo
                // stays 0.
                game.Frames(reload[0]);
                Assert.Equal(2, game.Get<IList>("Bullet").Count);
                Assert.Equal(0, GameDriver.Of<int>(p, "Ammo"));
                for (int gun = 1; gun < 7; gun++)
                {
                    // The trigger is let go and the current gun's reload frames are waited out
                    // before the next gun is taken.
                    game.Axis(0, GameDriver.RightTrigger, 0);
                    game.Frames(reload[GameDriver.Of<int>(p, "Gun")]);
                    Take(game, gun);
                    // A pickup loads that gun's full ammo from the table.
                    Assert.Equal(ammo[gun], GameDriver.Of<int>(p, "Ammo"));
                    int fires = game.Get<IList>("Fire").Count;
                    game.Axis(0, GameDriver.RightTrigger, 32767);
                    game.Frames(1);
                    // Gun 5 adds a Fire entry and plays the Flamer cue instead of shooting a
                    // bullet; every other gun's newest bullet carries its gun number.
                    if (gun == 5)
                    {
                        Assert.Equal(fires + 1, game.Get<IList>("Fire").Count);
                        Assert.True(GameDriver.Of<Cue>(p, "Flamer").IsPlaying);
                    }
                    else
                        Assert.Equal(gun, GameDriver.Of<int>(game.Get<IList>("Bullet").Cast<object>().Last(), "Gun"));
                    // One shot costs one round and sets Reload to that gun's reload frames.
                    Assert.Equal(ammo[gun] - 1, GameDriver.Of<int>(p, "Ammo"));
                    Assert.Equal(reload[gun], GameDriver.Of<int>(p, "Reload"));
                    // With one round left, the next shot empties the gun, and the player falls
                    // back to gun 0 within its reload plus two frames.
                    GameDriver.SetOf(p, "Ammo", 1);
                    Assert.True(game.Until(() => GameDriver.Of<int>(p, "Gun") == 0, reload[gun] + 2));
                    game.Frames(1);
                    // A paused cue still counts as playing.
                    if (gun == 5)
                        Assert.True(GameDriver.Of<Cue>(p, "Flamer").IsPaused);
                }
            }
        }

        [Fact]
        public void Specials_give_a_life_double_damage_and_invincibility()
        {
            using (GameDriver game = Play())
            {
                object p = Player(game);
                Type type = typeof(Game1).Assembly.GetType("Outbreak_On_Uranus.special_type");
                // The values 0, 1 and 2 are the special types Life, Double_Damage and Invincible,
                // in that order.
                for (int t = 0; t < 3; t++)
                {
                    // Each special is released alone, given its type and placed 50 right of and 30
                    // below the player, and it must be taken by the next frame.
                    GameDriver.SetOf(game.Get<object>("Stream"), "Special_Counter", 1);
                    game.Frames(1);
                    object special = game.Get<IList>("Special").Cast<object>().Single();
                    GameDriver.SetOf(special, "Type", Enum.ToObject(type, t));
                    GameDriver.SetOf(special, "Position", GameDriver.Of<Vector2>(p, "Position") + new Vector2(50, 30));
                    game.Frames(1);
                    Assert.Empty(game.Get<IList>("Special"));
                }
                // Lives rise by one to 10, and the counters set by the pickups are still above 590
                // a few frames later.
                Assert.Equal(10, game.Get<int>("Player1_Lives"));
                Assert.True(GameDriver.Of<int>(p, "Double_Damage_Counter") > 590);
                Assert.True(GameDriver.Of<int>(p, "Invincible_Counter") > 590);
                game.Axis(0, GameDriver.RightTrigger, 32767);
                game.Frames(1);
                // With double damage on, gun 0's bullet carries a damage of 3.
                Assert.Equal(3f, GameDriver.Of<float>(game.Get<IList>("Bullet").Cast<object>().Last(), "Damage"));
                // While the player is invincible, Invincible_Rot changes every frame.
                int rot = GameDriver.Of<int>(p, "Invincible_Rot");
                game.Frames(1);
                Assert.NotEqual(rot, GameDriver.Of<int>(p, "Invincible_Rot"));
            }
        }

        [Fact]
        public void A_scratched_player_is_hurt_dies_and_respawns_flashing_with_a_life_less()
        {
            using (GameDriver game = Play())
            {
                object p = Player(game);
                // A type 1 zombie stands 100 pixels right of the player, held still so it stays in
                // reach.
                object z = Spawn(game, 1, GameDriver.Of<Vector2>(p, "Position").X + 100, GameDriver.Of<Vector2>(p, "Position").Y);
                GameDriver.SetOf(z, "Direction", Vector2.Zero);
                // It scratches within two frames, and the hurt takes Life from 15 to 14 and leaves
                // a wound.
                Assert.True(game.Until(() => game.Get<IList>("Scratch").Count == 1, 2));
                Assert.True(game.Until(() => GameDriver.Of<float>(p, "Life") == 14, 10));
                Assert.NotEmpty(GameDriver.Of<IList>(p, "Wound"));
                // Scratch_Max frames go by before the next scratch.
                game.Frames(50);
                Assert.Equal(14, GameDriver.Of<float>(p, "Life"));
                // A Life of 1 makes the next scratch fatal.
                GameDriver.SetOf(p, "Life", 1f);
                Assert.True(game.Until(() => GameDriver.Of<bool>(p, "Is_Dying"), 20));
                // The zombie is removed so that no further scratches follow.
                GameDriver.SetOf(z, "Remove", true);
                Assert.True(game.Until(() => GameDriver.Of<bool>(p, "Is_Dead"), 40));
                // The dead player lies turned 90 degrees one way or the other.
                Assert.Equal(90, Math.Abs(GameDriver.Of<float>(p, "Rotation")));
                // Respawn comes within 130 frames: lives go from 9 to 8, Life is back to 15,
                // wounds are cleared and the player stands upright.
                Assert.True(game.Until(() => !GameDriver.Of<bool>(p, "Is_Dead"), 130));
                Assert.Equal(8, game.Get<int>("Player1_Lives"));
                Assert.Equal(15, GameDriver.Of<float>(p, "Life"));
                Assert.Empty(GameDriver.Of<IList>(p, "Wound"));
                Assert.Equal(0f, GameDriver.Of<float>(p, "Rotation"));
                // Sampled over six frames, Spawn_Flash takes values both below 3 and at or above
                // 3, so it keeps changing while Spawn_Timer runs.
                int[] flash = new int[6];
                for (int i = 0; i < 6; i++, game.Frames(1))
                    flash[i] = GameDriver.Of<int>(p, "Spawn_Flash");
                Assert.Contains(flash, f => f < 3);
                Assert.Contains(flash, f => f >= 3);
                Assert.True(GameDriver.Of<int>(p, "Spawn_Timer") > 0);
                // Losing a life while lives remain does not lose the game.
                Assert.False(game.Get<bool>("Lose"));
            }
        }

        [Fact]
        public void The_end_of_the_last_life_loses_the_game()
        {
            using (GameDriver game = Play())
            {
                // With no lives in reserve, the death this hit brings is final.
                game.Set("Player1_Lives", 0);
                game.Call("Hero_Damage", game.Get<int>("Player1"), 100, 5, false);
                Assert.True(game.Until(() => game.Get<bool>("Player1_Final_Dead"), 200));
                // With one player, the final death of player 1 sets Lose.
                Assert.True(game.Get<bool>("Lose"));
                Assert.True(GameDriver.Of<bool>(Player(game), "Is_Dead"));
            }
        }

        [Fact]
        public void Two_players_each_play_on_their_own_pad_and_one_out_for_good_plays_again_in_the_next_level()
        {
            using (GameDriver game = new GameDriver(trial: false))
            {
                // Pad 1 is connected, and its X on the menu starts a two-player game with player 2
                // at list index 1.
                game.Pad(1);
                game.ToMenu();
                game.Tap(GameDriver.X, 1);
                Assert.True(game.Until(() => game.Settled("Play")));
                Assert.Equal(1, game.Get<int>("Player2"));
                GameDriver.SetOf(game.Get<object>("Message"), "Active", false);
                // Boss_Counter 1 brings in the boss, type 48, in one frame, with 600 as its
                // maximum life here; it is then removed.
                GameDriver.SetOf(game.Get<object>("Stream"), "Boss_Counter", 1);
                game.Frames(1);
                object boss = Zombies(game).Cast<object>().First(z => GameDriver.Of<int>(z, "Number") == 48);
                Assert.Equal(600f, GameDriver.Of<float>(boss, "Boss_Max_Life"));
                GameDriver.SetOf(boss, "Remove", true);
                object one = Player(game), two = Player(game, 2);
                Assert.Equal(1, GameDriver.Of<int>(two, "Pad"));
                Vector2 start1 = GameDriver.Of<Vector2>(one, "Position"), start2 = GameDriver.Of<Vector2>(two, "Position");
                // Pad 1 moves and fires only player 2: player 1 stays put, player 2 goes more than
                // 40 pixels left in 10 frames, and every bullet belongs to player index 1.
                game.Axis(1, GameDriver.LeftX, -32767);
                game.Axis(1, GameDriver.RightTrigger, 32767);
                game.Frames(10);
                game.Axis(1, GameDriver.LeftX, 0);
                game.Axis(1, GameDriver.RightTrigger, 0);
                Assert.Equal(start1, GameDriver.Of<Vector2>(one, "Position"));
                Assert.True(GameDriver.Of<Vector2>(two, "Position").X < start2.X - 40);
                Assert.All(game.Get<IList>("Bullet").Cast<object>(), b => Assert.Equal(1, GameDriver.Of<int>(b, "Player")));
                // Pad 0's trigger gives a bullet of player index 0.
                game.Axis(0, GameDriver.RightTrigger, 32767);
                game.Frames(1);
                Assert.Equal(0, GameDriver.Of<int>(game.Get<IList>("Bullet").Cast<object>().Last(), "Player"));
                // Player 2 going out for good while player 1 lives does not lose the game, and
                // player 1 keeps 9 lives.
                game.Set("Player2_Lives", 0);
                game.Call("Hero_Damage", game.Get<int>("Player2"), 100, 5, false);
                Assert.True(game.Until(() => game.Get<bool>("Player2_Final_Dead"), 200));
                Assert.False(game.Get<bool>("Lose"));
                Assert.Equal(9, game.Get<int>("Player1_Lives"));
                // Made again by the next level, player 2 plays on when player 1 is out for good.
                game.Call("Win_Level");
                game.Tap(GameDriver.X);
                Assert.True(game.Until(() => game.Settled("Play")));
                game.Set("Player1_Lives", 0);
                game.Call("Hero_Damage", game.Get<int>("Player1"), 100, 5, false);
                Assert.True(game.Until(() => game.Get<bool>("Player1_Final_Dead"), 200));
                Assert.False(game.Get<bool>("Lose"));
            }
        }

        [Fact]
        public void Start_pauses_A_mutes_the_video_B_resumes_and_Back_quits_to_the_title()
        {
            using (GameDriver game = Play())
            {
                object p = Player(game);
                // Start sets Pause, and five frames of held stick input then leave the player
                // where it was.
                game.Tap(GameDriver.Start);
                Assert.True(game.Get<bool>("Pause"));
                Vector2 at = GameDriver.Of<Vector2>(p, "Position");
                game.Axis(0, GameDriver.LeftX, 32767);
                game.Frames(5);
                game.Axis(0, GameDriver.LeftX, 0);
                Assert.Equal(at, GameDriver.Of<Vector2>(p, "Position"));
                // While paused, A sets the video player's volume to 0.
                game.Tap(GameDriver.A);
                Assert.Equal(0f, GameDriver.Of<float>(game.Get<object>("video_player"), "Volume"));
                game.Tap(GameDriver.B);
                Assert.False(game.Get<bool>("Pause"));
                game.Tap(GameDriver.Back);
                Assert.Equal("QUIT GAME?", GameDriver.Of<string>(game.Get<object>("Error"), "Text"));
                // Answering 1 to the quit box ends the game, which settles on the title.
                game.AnswerBox("WARNING", 1, 2);
                Assert.True(game.Until(() => game.Settled("Title")));
            }
        }

        [Fact]
        public void Zombies_walk_in_facing_their_way_and_leave_past_the_far_side()
        {
            using (GameDriver game = Play())
            {
                // A type 0 zombie starts at x -86, left of the screen, and walks right at 4 pixels
                // a frame, so 10 frames bring it to -46 while it faces flipped horizontally.
                object z = Spawn(game, 0, -86, 300);
                GameDriver.SetOf(z, "Direction", new Vector2(4, 0));
                game.Frames(10);
                Assert.Equal(-46, GameDriver.Of<Vector2>(z, "Position").X, 1);
                Assert.Equal(SpriteEffects.FlipHorizontally, GameDriver.Of<SpriteEffects>(z, "Flip"));
                // Past the far edge at 1360 it is culled within three frames, while the player in
                // the same list is kept.
                GameDriver.SetOf(z, "Position", new Vector2(1360, 300));
                game.Frames(3);
                Assert.DoesNotContain(z, Zombies(game).Cast<object>());
                Assert.True(GameDriver.Of<bool>(Player(game), "Is_Player"));
            }
        }

        [Fact]
        public void A_shot_knocks_a_zombie_back_shakes_and_bloodies_it()
        {
            using (GameDriver game = Play())
            {
                object p = Player(game);
                // A type 10 zombie stands still 400 pixels right of the player, who is given gun 3
                // with 10 rounds for a single shot.
                object z = Spawn(game, 10, GameDriver.Of<Vector2>(p, "Position").X + 400, GameDriver.Of<Vector2>(p, "Position").Y);
                GameDriver.SetOf(z, "Direction", Vector2.Zero);
                GameDriver.SetOf(p, "Gun", 3);
                GameDriver.SetOf(p, "Ammo", 10);
                game.Axis(0, GameDriver.RightTrigger, 32767);
                game.Frames(1);
                game.Axis(0, GameDriver.RightTrigger, 0);
                // The hit sets Hit, Shake and blood within ten frames.
                Assert.True(game.Until(() => GameDriver.Of<float>(z, "Hit") > 0, 10));
                Assert.True(GameDriver.Of<int>(z, "Shake") > 0);
                Assert.NotEmpty(GameDriver.Of<IList>(z, "Blood"));
                float x = GameDriver.Of<Vector2>(z, "Position").X;
                // Over 25 frames the zombie is pushed more than 100 pixels further right, away
                // from the shooter, and Hit and Shake run back to 0.
                game.Frames(25);
                Assert.True(GameDriver.Of<Vector2>(z, "Position").X > x + 100);
                Assert.Equal(0f, GameDriver.Of<float>(z, "Hit"));
                Assert.Equal(0, GameDriver.Of<int>(z, "Shake"));
            }
        }

        [Fact]
        public void Zombies_spit_slime_mirrored_by_facing_or_aimed_and_it_hurts_the_player()
        {
            using (GameDriver game = Play())
            {
                object p = Player(game);
                Vector2 at = GameDriver.Of<Vector2>(p, "Position");
                object z = Spawn(game, 3, at.X + 300, at.Y);
                // A tiny leftward direction makes it face left while it hardly moves, and a zero
                // counter and delay make it spit on the next frame.
                GameDriver.SetOf(z, "Direction", new Vector2(-0.01f, 0));
                GameDriver.SetOf(z, "Slime_Counter", 0);
                GameDriver.SetOf(z, "Slime_Spray_Delay", 0);
                game.Frames(1);
                object slime = game.Get<IList>("Slime").Cast<object>().Single();
                // Type 3 spits at 85 degrees facing right, so at 275 facing left.
                Vector2 d = GameDriver.Of<Vector2>(slime, "Direction");
                // Measuring the angle clockwise from straight up, 275 degrees gives (sin, -cos) =
                // (-0.996, -0.087).
                Assert.Equal(-0.996f, d.X, 2);
                Assert.Equal(-0.087f, d.Y, 2);
                // Spitting resets Slime_Spray_Delay to 180.
                Assert.Equal(180, GameDriver.Of<int>(z, "Slime_Spray_Delay"));
                // The slime reaches the player and takes Life from 15 to 13.
                Assert.True(game.Until(() => GameDriver.Of<float>(p, "Life") == 13, 100));
                Assert.NotEmpty(GameDriver.Of<IList>(p, "Wound"));

                // Type 9 aims at the player instead: from 200 left and 150 above, the offset (200,
                // 150) has length 250, so its direction is (0.8, 0.6).
                object aim = Spawn(game, 9, at.X - 200, at.Y - 150);
                GameDriver.SetOf(aim, "Slime_Counter", 0);
                GameDriver.SetOf(aim, "Slime_Spray_Delay", 0);
                game.Frames(1);
                d = GameDriver.Of<Vector2>(game.Get<IList>("Slime").Cast<object>().Last(), "Direction");
                Assert.Equal(0.8f, d.X, 1);
                Assert.Equal(0.6f, d.Y, 1);
            }
        }

        [Fact]
        public void A_dead_zombie_tips_over_fades_and_is_removed_keeping_Player1_right()
        {
            using (GameDriver game = Play())
            {
                object p = Player(game);
                object z = Spawn(game, 1, 900, 200);
                GameDriver.SetOf(z, "Direction", Vector2.Zero);
                // One frame lets the list be re-sorted by Y before the check.
                game.Frames(1);
                // Higher on the screen, it sorts in front of the player in the list.
                Assert.Equal(0, Zombies(game).IndexOf(z));
                // The player moved to index 1, and Player1 followed it.
                Assert.Equal(1, game.Get<int>("Player1"));
                // Dying is forced with Hit_Right, so once dead, within 40 frames, the zombie has
                // tipped over to +90 degrees.
                GameDriver.SetOf(z, "Hit_Right", true);
                GameDriver.SetOf(z, "Is_Dying", true);
                Assert.True(game.Until(() => GameDriver.Of<bool>(z, "Is_Dead"), 40));
                Assert.Equal(90f, GameDriver.Of<float>(z, "Rotation"));
                // With Death_Wait cut to 5, Death_Counter is partway, between 1 and 29, ten frames
                // later.
                GameDriver.SetOf(z, "Death_Wait", 5);
                game.Frames(10);
                Assert.InRange(GameDriver.Of<float>(z, "Death_Counter"), 1, 29);
                // Once faded, the zombie leaves the list, and Player1 drops back to 0 while
                // pointing at the same player object.
                Assert.True(game.Until(() => !Zombies(game).Contains(z), 40));
                Assert.Equal(0, game.Get<int>("Player1"));
                Assert.Same(p, Player(game));
            }
        }

        [Fact]
        public void Sorting_and_removal_keep_both_players_indexes()
        {
            using (GameDriver game = new GameDriver(trial: false))
            {
                game.Pad(1);
                game.ToMenu();
                game.Tap(GameDriver.X, 1);
                Assert.True(game.Until(() => game.Settled("Play")));
                GameDriver.SetOf(game.Get<object>("Message"), "Active", false);
                object one = Player(game), two = Player(game, 2);
                // Both zombies stand at x 600, one at y 200 and one at y 500, and then player 2
                // walks up for 50 frames.
                object high = Spawn(game, 1, 600, 200), low = Spawn(game, 1, 600, 500);
                GameDriver.SetOf(high, "Direction", Vector2.Zero);
                GameDriver.SetOf(low, "Direction", Vector2.Zero);
                game.Axis(1, GameDriver.LeftY, -32767);
                game.Frames(50);
                game.Axis(1, GameDriver.LeftY, 0);
                game.Frames(1);
                // Player 2 walked above the rest and is drawn first.
                Assert.Equal(new[] { two, high, one, low }, Zombies(game).Cast<object>());
                // After the re-sort the indexes still point to the same two player objects.
                Assert.Same(one, Player(game));
                Assert.Same(two, Player(game, 2));
                // Removing one zombie while player 2 walks down past the rest shifts both indexes
                // again, leaving the order player 1, the low zombie, player 2.
                GameDriver.SetOf(high, "Remove", true);
                game.Axis(1, GameDriver.LeftY, 32767);
                game.Frames(80);
                game.Axis(1, GameDriver.LeftY, 0);
                Assert.Equal(new[] { one, low, two }, Zombies(game).Cast<object>());
                Assert.Same(one, Player(game));
                Assert.Same(two, Player(game, 2));
            }
        }

        [Fact]
        public void The_boss_walks_in_stays_on_screen_and_its_death_wins_the_level_with_claps()
        {
            using (GameDriver game = Play(trial: false))
            {
                object p = Player(game);
                // Invincibility keeps the boss from ending the test; with Boss_Counter at 2 the
                // boss comes in within 400 frames.
                GameDriver.SetOf(p, "Invincible_Counter", 100000);
                GameDriver.SetOf(game.Get<object>("Stream"), "Boss_Counter", 2);
                object boss = null;
                Assert.True(game.Until(() => (boss = Zombies(game).Cast<object>().FirstOrDefault(z => GameDriver.Of<int>(z, "Number") == 48)) != null, 400));
                // It starts past the right edge at 1280 and walks in until Boss_Enter clears.
                Assert.True(GameDriver.Of<Vector2>(boss, "Position").X > 1280);
                // One player faces the boss's own life; two players face it doubled.
                Assert.Equal(300f, GameDriver.Of<float>(boss, "Boss_Max_Life"));
                Assert.True(game.Until(() => !GameDriver.Of<bool>(boss, "Boss_Enter"), 100));
                // For 200 frames it keeps within x 120 to 1160 and y 157 to 528, and with
                // Slime_Counter at 0 it spits.
                GameDriver.SetOf(boss, "Slime_Counter", 0);
                for (int i = 0; i < 200; i++, game.Frames(1))
                {
                    Vector2 at = GameDriver.Of<Vector2>(boss, "Position");
                    Assert.InRange(at.X, 120, 1160);
                    Assert.InRange(at.Y, 157, 528);
                }
                Assert.NotEmpty(game.Get<IList>("Slime"));
                Type bullet = typeof(Game1).Assembly.GetType("Outbreak_On_Uranus.bullet");
                // One bullet at the boss's own position kills it and wins the level within a
                // frame.
                game.Get<IList>("Bullet").Add(Activator.CreateInstance(bullet, 0, GameDriver.Of<Vector2>(boss, "Position"), new Vector2(1, 0), 10000f, 0));
                game.Frames(1);
                Assert.True(game.Get<bool>("Win"));
                Vector2 stand = GameDriver.Of<Vector2>(p, "Position");
                // With full right and the trigger held for 20 frames, the player neither moves nor
                // fires, and Clap switches between true and false.
                game.Axis(0, GameDriver.LeftX, 32767);
                game.Axis(0, GameDriver.RightTrigger, 32767);
                bool[] claps = new bool[20];
                for (int i = 0; i < 20; i++, game.Frames(1))
                    claps[i] = GameDriver.Of<bool>(p, "Clap");
                Assert.Contains(true, claps);
                Assert.Contains(false, claps);
                Assert.Equal(stand, GameDriver.Of<Vector2>(p, "Position"));
                Assert.Empty(game.Get<IList>("Bullet"));
            }
        }
    }
}
