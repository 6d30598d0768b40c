/*
 * Pickup that starts at x 1380, with its y and its Gun number both drawn from
 * MyMath.GetRandomInteger; both flags start false.
 */
using Microsoft.Xna.Framework;

namespace Outbreak_On_Uranus {
    class drop {
        public int Gun;
        public bool Being_Picked_Up, Picked_Up;
        public Vector2 Position;
        public drop() {
            Position = new Vector2( 1380, MyMath.GetRandomInteger(360,548));
            Gun = MyMath.GetRandomInteger(1, 6);
        }
    }
}
