/*
 * Records a scratch at a position moving along a direction for a distance, with Rotation taken
 * from that direction by MyMath.GetAngle and Counter starting at 5 rather than Counter_Max.
 */
using Microsoft.Xna.Framework;

namespace Outbreak_On_Uranus {
    class scratch {
        public int Stage, Distance;
        public float Counter_Max = 30;
        public float Counter, Rotation;
        public Vector2 Position, Direction;
        public scratch(Vector2 position,Vector2 direction,int distance) {
            Position = position;
            Direction = direction;
            Distance = distance;
            Counter = 5;
            Rotation = MyMath.GetAngle(Direction);
        }
    }
}
