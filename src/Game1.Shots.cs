using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Outbreak_On_Uranus
{
	/// <summary>
	/// This is the main type for your game
	/// </summary>
	public partial class Game1 : Microsoft.Xna.Framework.Game
	{
		//METHODS BELOW
		private void Bullet_Move()
		{
			//LOOP THROUGH EVERY BULLET ON-SCREEN
			for (int a = 0; a < Bullet.Count; ++a)
			{
				//SHIELD SAW
				if (Bullet[a].Gun == 6)
					//DECREMENT SAW SPIN COUNTER
					--Bullet[a].Saw_Counter;

				//UPDATE BULLET POSITION
				Bullet[a].Position += Bullet[a].Direction;

				//PISTOL DAMAGE DROP OFF
				if (Bullet[a].Gun == 1 && Bullet[a].Damage > 5)
					//DECREASE BULLET DAMAGE
					--Bullet[a].Damage;

				//OFF-SCREEN CHECK
				if (Bullet[a].Position.X > 1280 + 100 || Bullet[a].Position.X < 0 - 100 || Bullet[a].Position.Y > 720 + 100 || Bullet[a].Position.Y < 0 - 100)
				{
					//DELETE BULLET
					Bullet.RemoveAt(a);

					//SHIFT DOWN ON BULLET LOOP
					--a;
				}
				else
				{
					//SHIELD SAW OR PISTOL
					if (Bullet[a].Gun == 6 || Bullet[a].Gun == 1)
					{
						//SHIELD SPIN
						if (Bullet[a].Direction.X > 0)
							Bullet[a].Rotation += 10;
						else
							Bullet[a].Rotation -= 10;
					}

					//LOOP THROUGH EVERY ZOMBIE ON-SCREEN
					for (int b = 0; b < Zombie.Count; ++b)
					{
						//HIT A ZOMBIE?
						if (!Zombie[b].Is_Player && !Zombie[b].Is_Dying && !Zombie[b].Is_Dead && Vector2.Distance(Zombie[b].Position, Bullet[a].Position) < Zombie[b].Hit_Radius + image_bullet[Bullet[a].Gun].Width / 2)
						{
							//CREATE UNIT DIRECTIONAL POINTING VECTOR OF BULLET DIRECTION
							Vector2 V = Bullet[a].Direction;

							//NORMALIZE IT INTO TRUE UNIT VECTOR
							V.Normalize();

							//MOVE BULLET JUST OUTSIDE THE HIT RADIUS
							Bullet[a].Position += V * Zombie[b].Penetration;

							//BLOOD AROUND THE POINT OF CONTACT WITH THE ZOMBIE
							for (int c = 0; c < 10; ++c)
							{
								//CREATE RANDOM POSITION AROUND PRIMARY BULLET POINT OF IMPACT
								Vector2 Position = Bullet[a].Position + MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * 25;

								//ADD BLOOD
								Zombie[b].Blood.Add(new blood(image_splatter, Position, MyMath.PointTo(Bullet[a].Position, Position), 30, Color.Lerp(new Color(128, 0, 0, 255), new Color(128, 0, 0, 0), MyMath.Lerp(0, 1)), 10, 1, spray_type.Circular));
							}

							//BULLET SPURT ANGLE
							float Angle = MathHelper.ToDegrees(MyMath.GetAngle(Bullet[a].Direction)) + 180;

							//ADD BLOOD
							for (int c = 0; c < Gun_Stats.Blood[Bullet[a].Gun]; ++c)
								Zombie[b].Blood.Add(new blood(image_blood[MyMath.GetRandomInteger(0, image_blood.Length - 1)], Bullet[a].Position, MyMath.GetVector(MathHelper.ToRadians(Angle + MyMath.GetRandomInteger(-45, 45))), 0, Color.Lerp(new Color(128, 0, 0, 255), new Color(128, 0, 0, 0), MyMath.Lerp(0, 1)), 10, MyMath.Lerp(0.25f, 1), spray_type.Persistent));

							// Small drops are five times as many as the big splats for the same
							// gun.
							for (int c = 0; c < Gun_Stats.Blood[Bullet[a].Gun] * 5; ++c)
								Zombie[b].Blood.Add(new blood(image_blood_drop, Bullet[a].Position, MyMath.GetVector(MathHelper.ToRadians(Angle + MyMath.GetRandomInteger(-45, 45))), 0, Color.Lerp(new Color(128, 0, 0, 255), new Color(128, 0, 0, 0), MyMath.Lerp(0, 1)), 20, MyMath.Lerp(0.25f, 1), spray_type.Persistent));

							//PROPAGATE LARGE PERIMETER AROUND ZOMBIE AREA WITH BLOOD PUDDLES
							if (MyMath.GetRandomInteger(1, 5) == 1)
							{
								//CREATE RANDOM POSITION AROUND PRIMARY ZOMBIE POSITION
								Vector2 Position = Zombie[b].Position + MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) * MyMath.Lerp(0, 250);

								//CREATE SPLATTER
								Splatter_Create(image_blood[MyMath.GetRandomInteger(0, image_blood.Length - 1)], Position, MyMath.Lerp(1, Max_Speed));
							}

							//SET FOR WHERE TO RENDER WOUNDS
							if (Bullet[a].Direction.X > 0)
								Zombie[b].Hit_Right = true;
							else
								Zombie[b].Hit_Right = false;

							//APPLY DAMAGE
							Zombie[b].Life -= Bullet[a].Damage;

							//ZOMBIE DYING?
							if (Zombie[b].Life <= 0)
							{
								//FLAG ZOMBIE TO DIE
								Zombie[b].Is_Dying = true;

								//SCORE A POINT; CHAIN KEEPS THE LONGEST RUN OF KILLS NO HERO WAS HURT IN
								++Score1;
								if (++Chain > Score2) Score2 = Chain;

								//BOSS OR NORMAL?
								if (Zombie[b].Number > 47)
								{
									//WIN LEVEL
									Win_Level();

									//STILL TWO PLAYERS ALIVE?
									if (Player2 != -1)
									{
										//EQUAL CHANCE FOR EACH PERSON TO HEAR THAT BOSS IS DEAD
										if (MyMath.GetRandomInteger(0, 1) == 0)
										{
											// The current voice cue is stopped before it is
											// replaced. Otherwise it would keep playing with no
											// reference left to stop it.
											Zombie[b].Voice.Stop(AudioStopOptions.Immediate);
											Zombie[b].Voice = MySoundBank.GetCue("boss2");
											Zombie[b].Voice.Play();
										}
										else
										{
											// The other player's line, chosen with equal odds.
											Zombie[b].Voice.Stop(AudioStopOptions.Immediate);
											Zombie[b].Voice = MySoundBank.GetCue("boss1");
											Zombie[b].Voice.Play();
										}
									}
									else
									{
										//LAST PLAYER TO HEAR THAT BOSS IS DEAD
										Zombie[b].Voice.Stop(AudioStopOptions.Immediate);
										// With one player left, the boss death always plays the
										// "boss2" line.
										Zombie[b].Voice = MySoundBank.GetCue("boss2");
										Zombie[b].Voice.Play();
									}

								}
								else
								{
									//STOP ZOMBIE BOULDER SOUND
									Zombie[b].Voice.Stop(AudioStopOptions.Immediate);
									Zombie[b].Voice = MySoundBank.GetCue("click");

									//PLAY ZOMBIE DEATH
									MySoundBank.PlayCue("death");
								}

								//MATCH MINI GAME
								if (Bullet[a].Player == 0)
								{
									//1 UP?
									--Player1_To_Kill;
									// Kills only count down to a bonus. Reaching exactly zero
									// grants one life and restarts the count at Zombie_Kill_Max.
									if (Player1_To_Kill == 0)
									{
										Player1_To_Kill = Zombie_Kill_Max;
										++Player1_Lives;
									}

									//UPDATE SCOREBOARD
									Update_To_Kill(Player1);
								}
								// Only bullets tagged with player 0 or 1 count toward a bonus.
								// Bullets with any other Player value give none.
								if (Bullet[a].Player == 1)
								{
									//1 UP?
									--Player2_To_Kill;
									if (Player2_To_Kill == 0)
									{
										Player2_To_Kill = Zombie_Kill_Max;
										++Player2_Lives;
									}

									//UPDATE SCOREBOARD
									Update_To_Kill(Player2);
								}
							}
							else
								//ZOMBIE HIT
								Zombie[b].Hit = Gun_Stats.Hit_Back[Bullet[a].Gun];

							//BOSS WOUND
							Zombie[b].Boss_Wound -= Bullet[a].Damage;
							// Normal zombies (Number below 48) get a wound on every hit. A boss
							// gets one only each time its Boss_Wound pool is used up, and the pool
							// is then refilled by a 25th of its max life. With Boss_Max_Life 1000,
							// that is one wound per 40 damage. This threshold must stay paired
							// with the "Number > 47" boss test above.
							if (Zombie[b].Number < 48 || Zombie[b].Boss_Wound <= 0)
							{
								//ANOTHER BIG CHUNK MISSING
								Zombie[b].Boss_Wound += Zombie[b].Boss_Max_Life / 25;

								//ADD NEW WOUND
								if (Zombie[b].Flip == SpriteEffects.FlipHorizontally)
									Zombie[b].Wound.Add(new wound(image_wound[Bullet[a].Gun], new Vector2(Zombie[b].Position.X - Bullet[a].Position.X, Bullet[a].Position.Y - Zombie[b].Position.Y), MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))));
								else
									Zombie[b].Wound.Add(new wound(image_wound[Bullet[a].Gun], new Vector2(Bullet[a].Position.X - Zombie[b].Position.X, Bullet[a].Position.Y - Zombie[b].Position.Y), MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))));

								//WOUNDED
								Zombie[b].Wounded = true;
							}

							//INCREASE PENETRATION
							if (Zombie[b].Final.Width == 172)
							{
								//SINGLE ZOMBIE
								Zombie[b].Penetration += 20;
								// Penetration is how far a bullet is pushed through this zombie on
								// its next hit. For the 172-wide sprite it cycles 40, 60, ...,
								// 140, then back to 40. Later hits reach deeper without leaving
								// the body.
								if (Zombie[b].Penetration > 140)
									Zombie[b].Penetration = 40;
							}
							else
							{
								//DOUBLE ZOMBIE
								Zombie[b].Penetration += 40;
								// The double-zombie sprite uses twice the steps: 80 up to 280,
								// then back to 80.
								if (Zombie[b].Penetration > 280)
									Zombie[b].Penetration = 80;
							}

							//BAZOOKA BULLET
							if (Bullet[a].Gun == 4)
							{
								//CHECK FOR DOUBLE DAMAGE
								int Z;
								// Z is the index in Zombie of the player who fired. Any Player
								// value other than 0 is read as player 2.
								if (Bullet[a].Player == 0)
									Z = Player1;
								else
									Z = Player2;

								//CREATE UNIT DIRECTIONAL POINTING VECTOR OF BULLET DIRECTION
								V = Bullet[a].Direction;

								//NORMALIZE IT INTO TRUE UNIT VECTOR
								V.Normalize();

								//SPAWN ADDITIONAL BULLETS
								for (int c = 0; c < 16; ++c)
								{
									// The 16 fragments are spaced 22.5 degrees apart, which covers
									// the full 360. They are fired as gun 0 and appended to the
									// end of the list, so the outer loop moves them later in this
									// same frame. Double damage doubles their damage from 2 to 4.
									if (Zombie[Z].Double_Damage_Counter > 0)
										Bullet.Add(new bullet(0, Zombie[b].Position + V * (Zombie[b].Hit_Radius + image_bullet[Bullet[a].Gun].Width / 2), MyMath.GetVector(MathHelper.ToRadians(c * 22.5F)) * 10, 4, Bullet[a].Player));
									else
										Bullet.Add(new bullet(0, Zombie[b].Position + V * (Zombie[b].Hit_Radius + image_bullet[Bullet[a].Gun].Width / 2), MyMath.GetVector(MathHelper.ToRadians(c * 22.5F)) * 10, 2, Bullet[a].Player));
								}

								//PLAY BAZOOKA SOUND
								MySoundBank.PlayCue("bazhit");
							}


							//ROUTINE SAW RESULTS
							if (Bullet[a].Gun == 6)
							{
								//BOUNCE OFF IMPACT ANGLES
								Bullet[a].Direction = MyMath.GetVector(MathHelper.ToRadians(-MathHelper.ToDegrees(MyMath.GetAngle(Bullet[a].Direction)) + MyMath.GetRandomInteger(-10, 10))) * 20;

								//CREATE UNIT DIRECTIONAL POINTING VECTOR OF BULLET DIRECTION
								V = Bullet[a].Direction;

								//NORMALIZE IT INTO TRUE UNIT VECTOR
								V.Normalize();

								//MOVE BULLET JUST OUTSIDE THE HIT RADIUS
								Bullet[a].Position = Zombie[b].Position + V * (Zombie[b].Hit_Radius + image_bullet[Bullet[a].Gun].Width / 2);

								//PLAY SAW METAL SOUND
								if (Bullet[a].Saw_Counter <= 0)
								{
									// Saw_Counter counts down by one every frame. This cue
									// therefore plays at most once per 10 frames, even while the
									// saw keeps bouncing off bodies.
									MySoundBank.PlayCue("sawhit");
									Bullet[a].Saw_Counter = 10;
								}
							}
							else
							{
								//SHOTGUN DOES NOT PLAY SOUND PER PLPLET
								if (Bullet[a].Damage != 2)
									//PLAY BULLET HIT SOUND
									MySoundBank.PlayCue("bullethit");

								//DELETE BULLET
								Bullet.RemoveAt(a);

								//SHIFT DOWN ON BULLET LOOP
								--a;
							}

							//ZOMBIE SHAKE ON HIT
							Zombie[b].Shake = 10;

							// Stop scanning zombies here. If the bullet was just removed, index a
							// now points at the next bullet, or at -1 when the first was removed.
							// Going on would hit the wrong bullet or throw. It also means one
							// bullet damages at most one zombie per frame.
							break;
						}
					}
				}


			}
		}

		/// <summary>
		/// Sprites are drawn around their centre, so Position is the bullet's middle. The shield
		/// saw is mirrored when moving left to match its reversed spin.
		/// </summary>
		private void Bullet_Draw()
		{
			//LOOP THROUGH EVERY BULLET ON-SCREEN
			for (int a = 0; a < Bullet.Count; ++a)
			{
				//BULLET ROTATIONAL SPIN / SHIELD BLADE
				if (Bullet[a].Gun == 6)
				{
					// Rightward saws spin clockwise and draw unmirrored. Leftward ones spin the
					// other way and draw mirrored.
					if (Bullet[a].Direction.X > 0)
						spriteBatch.Draw(image_bullet[Bullet[a].Gun], Bullet[a].Position, null, Color.White, MathHelper.ToRadians(Bullet[a].Rotation), new Vector2(image_bullet[Bullet[a].Gun].Width / 2, image_bullet[Bullet[a].Gun].Height / 2), 1, SpriteEffects.None, 0);
					else
						spriteBatch.Draw(image_bullet[Bullet[a].Gun], Bullet[a].Position, null, Color.White, MathHelper.ToRadians(Bullet[a].Rotation), new Vector2(image_bullet[Bullet[a].Gun].Width / 2, image_bullet[Bullet[a].Gun].Height / 2), 1, SpriteEffects.FlipHorizontally, 0);
				}
				else
					//NORMAL BULLETS
					spriteBatch.Draw(image_bullet[Bullet[a].Gun], Bullet[a].Position, null, Color.White, MathHelper.ToRadians(Bullet[a].Rotation), new Vector2(image_bullet[Bullet[a].Gun].Width / 2, image_bullet[Bullet[a].Gun].Height / 2), 1, SpriteEffects.None, 0);
			}
		}

		/// <summary>
		/// A scratch has two stages. Stage 0 slides outward and counts down. When it runs out, it
		/// checks for a hit exactly once. Stage 1 then reuses the counter to fade out, and the
		/// scratch is removed when it reaches zero. Only the first living, spawned hero in range is
		/// hurt.
		/// </summary>
		private void Scratch_Move()
		{
			//MOVE SCRATCHES
			for (int a = 0; a < Scratch.Count; ++a)
			{
				if (Scratch[a].Stage == 0)
				{
					//MOVE OUTWARD
					Scratch[a].Position += (Scratch[a].Direction * Scratch[a].Distance);

					//COUNTDOWN COUNTER BEFORE ACTIVATION
					--Scratch[a].Counter;
					// The hit check runs only on the frame the scratch switches stages. A hero
					// stepping in later is never scratched by it.
					if (Scratch[a].Counter <= 0)
					{
						//MOVE TO NEXT STAGE
						Scratch[a].Stage = 1;

						//REUSE COUNTER FOR FADING
						Scratch[a].Counter = Scratch[a].Counter_Max;

						//MANUALLY CHECK FOR HERO WOUNDS
						for (int b = 0; b < Zombie.Count; b++)
						{
							//FIND ALL HEROES
							if (Zombie[b].Is_Player && !Zombie[b].Is_Dying && !Zombie[b].Is_Dead && Zombie[b].Spawn_Timer == 0 && Vector2.Distance(Zombie[b].Position, Scratch[a].Position) < Zombie[b].Hit_Radius + image_scratch.Height / 2)
							{
								//INVINCIBILITY?
								if (Zombie[b].Invincible_Counter > 0)
								{
									//SHOW BULLET HIT
									Zombie[b].Invincible_Shake = 10;

									//PLAY BULLET SOUND
									MySoundBank.PlayCue("electric");

									//LET BLOOD FLY
									for (int c = 0; c < 10; c++)
										Zombie[b].Blood.Add(new blood(image_glow, Scratch[a].Position, MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))), 25, Color.Lerp(Color.White, Color.Yellow, MyMath.Lerp(0, 1)), 10, 0.5F, spray_type.Fading));
								}
								else
								{
									//SET FOR WHERE TO RENDER WOUNDS
									if (Scratch[a].Direction.X > 0)
										Zombie[b].Hit_Right = true;
									else
										Zombie[b].Hit_Right = false;

									//ADD NEW WOUND
									if (Zombie[b].Flip == SpriteEffects.FlipHorizontally)
										Zombie[b].Wound.Add(new wound(image_scratch_wound, new Vector2(Zombie[b].Position.X - Scratch[a].Position.X, Scratch[a].Position.Y - Zombie[b].Position.Y), -Scratch[a].Rotation));
									else
										Zombie[b].Wound.Add(new wound(image_scratch_wound, Scratch[a].Position - Zombie[b].Position, Scratch[a].Rotation));

									//WOUNDED
									Zombie[b].Wounded = true;

									//ADD BLOOD
									for (int c = 0; c < 5; ++c)
									{
										//BULLET SPURT ANGLE
										Vector2 V = MyMath.GetVector(MathHelper.ToRadians(MathHelper.ToDegrees(MyMath.GetAngle(Scratch[a].Direction)) + MyMath.GetRandomInteger(-25, 25)));

										//CHOOSE PARTICLE EFFECT
										Zombie[b].Blood.Add(new blood(image_blood[MyMath.GetRandomInteger(0, image_blood.Length - 1)], Scratch[a].Position, V, 0, Color.Lerp(new Color(128, 0, 0, 255), new Color(128, 0, 0, 0), MyMath.Lerp(0, 1)), 10, MyMath.Lerp(0.25f, 1), spray_type.Persistent));
									}

									//ADD BLOOD DROPS
									for (int c = 0; c < 25; ++c)
									{
										//BULLET SPURT ANGLE
										Vector2 V = MyMath.GetVector(MathHelper.ToRadians(MathHelper.ToDegrees(MyMath.GetAngle(Scratch[a].Direction)) + MyMath.GetRandomInteger(-25, 25)));

										//CHOOSE PARTICLE EFFECT
										Zombie[b].Blood.Add(new blood(image_blood_drop, Scratch[a].Position, V, 0, Color.Lerp(new Color(128, 0, 0, 255), new Color(128, 0, 0, 0), MyMath.Lerp(0, 1)), 20, MyMath.Lerp(0.25f, 1), spray_type.Persistent));
									}

									//HERO DAMAGE ROUTINE
									Hero_Damage(b, 1, 5, false);
								}

								//BREAK OUT OF LOOP SO THAT IT CAN ONLY DAMAGE ONE HERO
								break;
							}
						}
					}
				}
				else
				{
					//FADE OUT
					--Scratch[a].Counter;
					// Removal shifts later scratches down, so the index is stepped back to avoid
					// skipping one.
					if (Scratch[a].Counter <= 0)
					{
						//DELETE SCRATCH
						Scratch.RemoveAt(a);

						//SHIFT DOWN
						--a;
					}
				}
			}
		}

		private void Scratch_Draw()
		{
			//DRAW SCRATCHES
			for (int a = 0; a < Scratch.Count; ++a)
			{
				// In stage 0, the counter ratio falls from 1 to 0. The red streak fades out as the
				// black slash fades in by the same amount. In stage 1, the slash fades out and
				// jitters by up to one pixel.
				if (Scratch[a].Stage == 0)
				{
					//BLOOD STREAK
					spriteBatch.Draw(image_scratch_line, Scratch[a].Position, null, new Color(255, 255, 255, (int)MathHelper.Lerp(0, 255, Scratch[a].Counter / Scratch[a].Counter_Max)), Scratch[a].Rotation, new Vector2(image_scratch_line.Width / 2, image_scratch_line.Height / 2), 1, SpriteEffects.None, 0);

					//BLACK SLASH
					spriteBatch.Draw(image_scratch, Scratch[a].Position, null, new Color(0, 0, 0, (int)MathHelper.Lerp(255, 0, Scratch[a].Counter / Scratch[a].Counter_Max)), Scratch[a].Rotation, new Vector2(image_scratch.Width / 2, image_scratch.Height / 2), 1, SpriteEffects.None, 0);
				}
				else
					//BLACK SLASH
					spriteBatch.Draw(image_scratch, Scratch[a].Position + new Vector2(MyMath.GetRandomInteger(-1, 1), MyMath.GetRandomInteger(-1, 1)), null, new Color(0, 0, 0, (int)MathHelper.Lerp(0, 255, Scratch[a].Counter / Scratch[a].Counter_Max)), Scratch[a].Rotation, new Vector2(image_scratch.Width / 2, image_scratch.Height / 2), 1, SpriteEffects.None, 0);
			}
		}

		/// <summary>
		/// Each smog cloud orbits its Origin at a fixed Distance. Rotation sets where it sits on
		/// the orbit, and Angle spins the sprite the opposite way. At 0.25 degrees per frame, one
		/// full orbit takes 1440 frames.
		/// </summary>
		private void Smog_Move()
		{
			//MOVE SMOG
			for (int a = 0; a < Smog.Count; ++a)
			{
				//LEFT/RIGHT
				if (Smog[a].Turn_Left)
				{
					Smog[a].Rotation -= 0.25F;
					Smog[a].Angle += 0.25F;
				}
				else
				{
					Smog[a].Rotation += 0.25F;
					Smog[a].Angle -= 0.25F;
				}

				//KEEP WITHIN RANGE
				Smog[a].Rotation = MyMath.WrapAngle360(Smog[a].Rotation);
				// Both angles are kept in degrees within one turn, so they stay small and do not
				// grow without bound.
				Smog[a].Angle = MyMath.WrapAngle360(Smog[a].Angle);

				//REFIGURE POSITION FROM ORIGIN
				Smog[a].Position = Smog[a].Origin + MyMath.GetVector(MathHelper.ToRadians(Smog[a].Rotation)) * Smog[a].Distance;
			}
		}

		/// <summary>
		/// Alpha follows screen height, with Y clamped to 0..360. Y of 0 or above is invisible, Y
		/// of 180 gives about half alpha (127), and Y of 360 or lower is fully opaque.
		/// </summary>
		private void Smog_Draw()
		{
			//DRAW SMOG
			for (int a = 0; a < Smog.Count; ++a)
			{
				//FADED SMOG
				spriteBatch.Draw(image_smog, Smog[a].Position, null, new Color(0, 255, 255, (int)MathHelper.Lerp(0, 255, MathHelper.Clamp(Smog[a].Position.Y, 0, 360) / 360)), MathHelper.ToRadians(Smog[a].Angle), new Vector2(image_smog.Width / 2, image_smog.Height / 2), 1, SpriteEffects.None, 0);
			}
		}

		/// <summary>
		/// Old_Position is saved before moving, so the rolling slime turns by its horizontal
		/// travel: 1 pixel moved gives 1 degree. Slime is removed only past the left or right edge,
		/// never for top or bottom. A hit on an invincible hero removes the slime with no damage.
		/// Otherwise the hero takes the hit and the slime is removed.
		/// </summary>
		private void Slime_Move()
		{
			//MOVE SLIME
			for (int a = 0; a < Slime.Count; ++a)
			{
				//OLD POSITION
				Slime[a].Old_Position = Slime[a].Position;

				//MOVE BULLET CLOSER TO ACTUAL SCALE
				if (Slime[a].Scale < 1)
					Slime[a].Scale += 0.05F;

				//OFF-SCREEN?
				if (Slime[a].Position.X < 0 - image_slime[Slime[a].Number].Width / 2 || Slime[a].Position.X > 1280 + image_slime[Slime[a].Number].Width / 2)
				{
					//DELETE BULLET
					Slime.RemoveAt(a);

					//SHIFT DOWN ON BULLET LOOP
					--a;
				}
				else
				{
					//MOVE TO NEW POSITION
					Slime[a].Position += Slime[a].Direction * Slime[a].Speed;

					//ANIMATE OR ROTATE?
					if (Slime[a].Number < 4)
					{
						//ANIMATED
						++Slime[a].Flip_Timer;
						// Slime types below 4 animate by mirroring the sprite every 10 frames
						// instead of rotating.
						if (Slime[a].Flip_Timer >= 10)
						{
							//RESET
							Slime[a].Flip_Timer = 0;

							//FLIP
							if (Slime[a].Flip == SpriteEffects.None)
								Slime[a].Flip = SpriteEffects.FlipHorizontally;
							else
								Slime[a].Flip = SpriteEffects.None;
						}
					}
					else
					{
						//ROTATED
						if (Slime[a].Direction.X > 0)
							Slime[a].Rotation += MathHelper.ToRadians(Math.Abs(Slime[a].Old_Position.X - Slime[a].Position.X));
						else
							Slime[a].Rotation -= MathHelper.ToRadians(Math.Abs(Slime[a].Old_Position.X - Slime[a].Position.X));
					}

					//LOOP THROUGH EVERY ZOMBIE ON-SCREEN
					for (int b = 0; b < Zombie.Count; ++b)
					{
						//HIT A ZOMBIE?
						if (Zombie[b].Is_Player && !Zombie[b].Is_Dying && !Zombie[b].Is_Dead && Zombie[b].Spawn_Timer == 0 && Vector2.Distance(Zombie[b].Position, Slime[a].Position) < Zombie[b].Hit_Radius + image_slime[Slime[a].Number].Height / 2)
						{
							//INVINCIBILITY?
							if (Zombie[b].Invincible_Counter > 0)
							{
								//SHOW BULLET HIT
								Zombie[b].Invincible_Shake = 10;

								//PLAY BULLET SOUND
								MySoundBank.PlayCue("electric");

								//LET BLOOD FLY
								for (int c = 0; c < 10; c++)
									Zombie[b].Blood.Add(new blood(image_glow, Slime[a].Position, MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))), 25, Color.Lerp(Color.White, Color.Yellow, MyMath.Lerp(0, 1)), 10, 0.5F, spray_type.Fading));

								//BULLET WAS HIT
								Slime.RemoveAt(a);

								//SHIFT DOWN ON SPIT LOOP
								--a;

								//STOP SEARCHING FOR HEROES
								break;
							}
							else
							{
								//SET FOR WHERE TO RENDER WOUNDS
								if (Slime[a].Direction.X > 0)
									Zombie[b].Hit_Right = true;
								else
									Zombie[b].Hit_Right = false;

								//SPEW THIS SLIME FORWARD
								Slime[a].Position += Slime[a].Direction * Slime[a].Speed * MyMath.GetRandomInteger(5, 15);

								//ADD NEW WOUND
								if (Zombie[b].Flip == SpriteEffects.FlipHorizontally)
									Zombie[b].Wound.Add(new wound(image_slime_wound, new Vector2(Zombie[b].Position.X - Slime[a].Position.X, Slime[a].Position.Y - Zombie[b].Position.Y), -Slime[a].Rotation));
								else
									Zombie[b].Wound.Add(new wound(image_slime_wound, Slime[a].Position - Zombie[b].Position, Slime[a].Rotation));

								//WOUNDED
								Zombie[b].Wounded = true;

								//ADD BLOOD
								for (int c = 0; c < 5; ++c)
								{
									//BULLET SPURT ANGLE
									Vector2 V = MyMath.GetVector(MathHelper.ToRadians(MathHelper.ToDegrees(MyMath.GetAngle(Slime[a].Direction)) + 180.0F + MyMath.GetRandomInteger(-25, 25)));

									//CHOOSE PARTICLE EFFECT
									if (Slime[a].Number == 0)
										Zombie[b].Blood.Add(new blood(image_blood[MyMath.GetRandomInteger(0, image_blood.Length - 1)], Slime[a].Position, V, 0, Color.Lerp(new Color(136, 161, 95, 255), new Color(49, 59, 35, 255), MyMath.Lerp(0, 1)), 10, MyMath.Lerp(0.25f, 1), spray_type.Persistent));
									// Number picks the two colours the splat colour is blended
									// between. A Number above 5 adds no splats.
									if (Slime[a].Number == 1)
										Zombie[b].Blood.Add(new blood(image_blood[MyMath.GetRandomInteger(0, image_blood.Length - 1)], Slime[a].Position, V, 0, Color.Lerp(new Color(249, 231, 80, 255), new Color(255, 0, 0, 255), MyMath.Lerp(0, 1)), 10, MyMath.Lerp(0.25f, 1), spray_type.Persistent));
									if (Slime[a].Number == 2)
										Zombie[b].Blood.Add(new blood(image_blood[MyMath.GetRandomInteger(0, image_blood.Length - 1)], Slime[a].Position, V, 0, Color.Lerp(new Color(255, 220, 0, 255), new Color(229, 48, 22, 255), MyMath.Lerp(0, 1)), 10, MyMath.Lerp(0.25f, 1), spray_type.Persistent));
									if (Slime[a].Number == 3)
										Zombie[b].Blood.Add(new blood(image_blood[MyMath.GetRandomInteger(0, image_blood.Length - 1)], Slime[a].Position, V, 0, Color.Lerp(new Color(176, 190, 216, 255), new Color(0, 42, 134, 255), MyMath.Lerp(0, 1)), 10, MyMath.Lerp(0.25f, 1), spray_type.Persistent));
									if (Slime[a].Number == 4)
										Zombie[b].Blood.Add(new blood(image_blood[MyMath.GetRandomInteger(0, image_blood.Length - 1)], Slime[a].Position, V, 0, Color.Lerp(new Color(255, 236, 169, 255), new Color(148, 47, 0, 255), MyMath.Lerp(0, 1)), 10, MyMath.Lerp(0.25f, 1), spray_type.Persistent));
									if (Slime[a].Number == 5)
										Zombie[b].Blood.Add(new blood(image_blood[MyMath.GetRandomInteger(0, image_blood.Length - 1)], Slime[a].Position, V, 0, Color.Lerp(new Color(251, 176, 255, 255), new Color(145, 234, 0, 255), MyMath.Lerp(0, 1)), 10, MyMath.Lerp(0.25f, 1), spray_type.Persistent));
								}

								//ADD BLOOD DROPS
								for (int c = 0; c < 25; ++c)
								{
									//BULLET SPURT ANGLE
									Vector2 V = MyMath.GetVector(MathHelper.ToRadians(MathHelper.ToDegrees(MyMath.GetAngle(Slime[a].Direction)) + 180.0F + MyMath.GetRandomInteger(-25, 25)));

									//CHOOSE SHAPE USING PARTICLE EFFECT
									if (Slime[a].Number == 0)
										Zombie[b].Blood.Add(new blood(image_blood_drop, Slime[a].Position, V, 0, Color.Lerp(new Color(136, 161, 95, 255), new Color(49, 59, 35, 255), MyMath.Lerp(0, 1)), 20, MyMath.Lerp(0.25f, 1), spray_type.Persistent));
									// The drops use the same colour pairs per Number as the splats
									// above.
									if (Slime[a].Number == 1)
										Zombie[b].Blood.Add(new blood(image_blood_drop, Slime[a].Position, V, 0, Color.Lerp(new Color(249, 231, 80, 255), new Color(255, 0, 0, 255), MyMath.Lerp(0, 1)), 20, MyMath.Lerp(0.25f, 1), spray_type.Persistent));
									if (Slime[a].Number == 2)
										Zombie[b].Blood.Add(new blood(image_blood_drop, Slime[a].Position, V, 0, Color.Lerp(new Color(255, 220, 0, 255), new Color(229, 48, 22, 255), MyMath.Lerp(0, 1)), 20, MyMath.Lerp(0.25f, 1), spray_type.Persistent));
									if (Slime[a].Number == 3)
										Zombie[b].Blood.Add(new blood(image_blood_drop, Slime[a].Position, V, 0, Color.Lerp(new Color(176, 190, 216, 255), new Color(0, 42, 134, 255), MyMath.Lerp(0, 1)), 20, MyMath.Lerp(0.25f, 1), spray_type.Persistent));
									if (Slime[a].Number == 4)
										Zombie[b].Blood.Add(new blood(image_blood_drop, Slime[a].Position, V, 0, Color.Lerp(new Color(255, 236, 169, 255), new Color(148, 47, 0, 255), MyMath.Lerp(0, 1)), 20, MyMath.Lerp(0.25f, 1), spray_type.Persistent));
									if (Slime[a].Number == 5)
										Zombie[b].Blood.Add(new blood(image_blood_drop, Slime[a].Position, V, 0, Color.Lerp(new Color(251, 176, 255, 255), new Color(145, 234, 0, 255), MyMath.Lerp(0, 1)), 20, MyMath.Lerp(0.25f, 1), spray_type.Persistent));
								}

								//HERO DAMAGE ROUTINE
								Hero_Damage(b, 2, 10, true);

								//DELETE BULLET
								Slime.RemoveAt(a);

								//SHIFT DOWN ON BULLET LOOP
								--a;

								//BREAK OUT OF LOOP SO THAT IT CAN ONLY DAMAGE ONE HERO
								break;
							}
						}
					}
				}
			}
		}

		private void Slime_Draw()
		{
			//DRAW SPIT LINE
			for (int a = 0; a < Slime.Count; ++a)
			{
				// Scale grows by 0.05 per frame until it reaches at least 1. Starting from 0, it
				// takes 20 frames to reach full size.
				spriteBatch.Draw(image_slime[Slime[a].Number], Slime[a].Position, null, Color.White, Slime[a].Rotation, new Vector2(image_slime[Slime[a].Number].Width / 2, image_slime[Slime[a].Number].Height / 2), Slime[a].Scale, Slime[a].Flip, 0);
			}
		}
	}
}
