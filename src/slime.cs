/*
 * A slime shot that stores its type number, position, direction and speed, and derives its
 * rotation from the direction with MyMath.GetAngle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace Outbreak_On_Uranus {
    class slime {
        public int Number, Flip_Timer;
        public float Speed, Rotation, Scale;
        public Vector2 Position, Old_Position, Direction;
        public SpriteEffects Flip;
        public slime(int number,Vector2 position,Vector2 direction,float speed) {
            Number = number;
            Position = position;
            Direction = direction;
            Speed = speed;
            Rotation = MyMath.GetAngle(Direction);
            // Scale starts at zero; Old_Position, Flip and Flip_Timer are left at their defaults
            // by this constructor.
            Scale = 0;
        }
    }
}
