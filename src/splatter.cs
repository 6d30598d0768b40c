/*
 * The constructor is empty, so every field starts at its default and Image stays null until other
 * code assigns it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Outbreak_On_Uranus {
    class splatter {
        public int Stage;
        public float Scale, Scale_Max, Speed, Width, Height;
        public Vector2 Position;
        public Texture2D Image;
        public splatter() {

        }
    }
}
