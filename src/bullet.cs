/*
 * Holds one projectile's state: the gun number that fired it, its position, travel direction,
 * damage and owning player index, all copied from the constructor's arguments.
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
    class bullet {
        /// <summary>
        /// The constructor never sets Saw_Counter or Rotation, so both start at zero.
        /// </summary>
        public int Gun, Saw_Counter, Player;
        public float Rotation, Damage;
        public Vector2 Position, Direction;
        public bullet(int number,Vector2 position,Vector2 direction,float damage,int player) {
            Gun = number;
            Position = position;
            Direction = direction;
            Damage = damage;
            Player = player;
        }
    }
}
