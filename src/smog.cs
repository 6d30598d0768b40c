/*
 * Picks a random origin x at fixed height 360, a random distance and rotation, and sets Turn_Left
 * from a random 0 or 1 roll.
 */
using Microsoft.Xna.Framework;

namespace Outbreak_On_Uranus {
    class smog {
        public bool Turn_Left;
        public float Distance, Rotation, Angle;
        public Vector2 Position, Origin;
        public smog() {
            Origin = new Vector2(MyMath.GetRandomInteger(0, 1280), 360);
            Distance = MyMath.GetRandomInteger(0, 500);
            Rotation = MyMath.GetRandomInteger(0, 359);
            if (MyMath.GetRandomInteger(0, 1) == 0) Turn_Left = true; else Turn_Left = false;
        }
    }
}
