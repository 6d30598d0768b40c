/*
 * Slide state that starts centred at 640, 360 with Slide_Fade full at Slide_Fade_Max, drifting
 * along a random heading whose vector is divided by 10.
 */
using Microsoft.Xna.Framework;

namespace Outbreak_On_Uranus {
    class ending {
        public bool Active = true;
        public int Slide, Slide_Stage;
        public float Slide_Fade,
            Slide_Fade_Max = 60;
        public Vector2 Position, Direction;
        public ending() {
            Slide_Fade = Slide_Fade_Max;
            Direction = MyMath.GetVector(MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359))) / 10;
            Position = new Vector2(640, 360);
        }
    }
}
