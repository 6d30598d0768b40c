/*
 * Shared static helpers for angles, directions, random numbers and random colours, all drawing on
 * one Random instance.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace Outbreak_On_Uranus
{
    static class MyMath
    {
        /// <summary>
        /// A single generator shared by every helper, so repeated calls give a running sequence.
        /// </summary>
        private static Random randomize = new Random();

        /// <summary>
        /// Angle is measured from the up vector (0, -1) toward +X: (0, -1) gives 0 and (1, 0) gives
        /// π/2.
        /// </summary>
        public static float GetAngle(Vector2 Vector)
        {
            return (float)Math.Atan2(Vector.X, -Vector.Y);
        }
        /// <summary>
        /// Inverse of GetAngle: an angle of 0 returns (0, -1).
        /// </summary>
        public static Vector2 GetVector(float Angle)
        {
            return new Vector2((float)Math.Sin(Angle), -(float)Math.Cos(Angle));
        }
        /// <summary>
        /// Returns the unit vector from Source toward Target.
        /// </summary>
        public static Vector2 PointTo(Vector2 Source, Vector2 Target)
        {
            Target -= Source;
            Target.Normalize();

            return Target;
        }
        public static int GetRandomInteger(int Min, int Max)
        {
            // Max is made inclusive by adding 1, so (0, 359) can return 359.
            return randomize.Next(Min, Max + 1);
        }
        public static double GetRandomDouble()
        {
            return randomize.NextDouble();
        }

        /// <summary>
        /// Returns a random value between a and b.
        /// </summary>
        public static float Lerp(float a, float b)
        {
            return MathHelper.Lerp(a, b, (float)randomize.NextDouble());
        }

        /// <summary>
        /// Corrects by only one 360 step, so -30 becomes 330, while 720 becomes 360.
        /// </summary>
        public static float WrapAngle360(float angle)
        {
            if (angle < 0f) angle += 360f;
            if (angle >= 360f) angle -= 360f;

            return angle;
        }
        /// <summary>
        /// Works in radians. Example: current 3.0, desired -3.0, turnSpeed 0.1; the raw difference
        /// -6.0 wraps to about 0.283, clamps to 0.1, giving 3.1.
        /// </summary>
        public static float Turn(float currentAngle, float desiredAngle, float turnSpeed)
        {
            float angleDifference = MathHelper.WrapAngle(desiredAngle - currentAngle);
            angleDifference = MathHelper.Clamp(
                angleDifference, -turnSpeed, turnSpeed);
            return MathHelper.WrapAngle(currentAngle + angleDifference);
        }

        public static Color Color_Pastel()
        {
            // Random.Next excludes its upper bound, so each channel falls from 128 to 255.
            return new Color(randomize.Next(128, 256), randomize.Next(128, 256), randomize.Next(128, 256));
        }
        public static Color Color_All()
        {
            return new Color(randomize.Next(0, 256), randomize.Next(0, 256), randomize.Next(0, 256));
        }
    }
}
