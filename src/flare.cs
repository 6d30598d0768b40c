/*
 * Flash at a given position and scale, given a random rotation from MyMath.GetRandomInteger, with
 * Fade starting equal to Fade_Max.
 */
using Microsoft.Xna.Framework;

namespace Outbreak_On_Uranus {
    class flare {
        public Vector2 Position;
        public float Fade,
            Fade_Max = 10,
            Rotation,
            Scale;
        public flare(Vector2 position,float scale) {
            Position = position;
            Scale = scale;
            Rotation = MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359));
            Fade = Fade_Max;
        }
    }
}
