/*
 * Holds one fire instance: its position, direction, damage, owning player, lifetime and drawing
 * values, all set or reset by the constructor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Outbreak_On_Uranus
{
    class fire
    {
        public fire(Vector2 position, Vector2 direction, float damage, int player)
        {
            Position = position;
            Direction = direction;
            Damage = damage;
            Player = player;

            // A zero direction gives scale 1, and any other direction gives scale 3.
            if (Direction == Vector2.Zero)
                Scale = 1;
            else
                Scale = 3;

            // GetRandomInteger treats its maximum as inclusive, so this yields a whole number from
            // 0 to 359 stored as a float.
            Rotation = MyMath.GetRandomInteger(0, 359);
            // Field initializers run before the constructor body, so Life starts at 60 here.
            Life = Life_Max;
            Counter = 0;
            Colour = 0;
        }

        public float Life_Max = 60;

        public int Colour;

        public int Player;
        public float Life;
        public float Rotation;
        public float Counter;
        public float Scale;
        public float Damage;

        public Vector2 Position;
        public Vector2 Direction;
    }
}
