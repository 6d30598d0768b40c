/*
 * Stores one wound decal as its texture plus an offset and rotation, exactly as passed in.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Outbreak_On_Uranus {
    class wound {
        public Texture2D Image;
        public Vector2 Offset;
        public float Rotation;
        public wound(Texture2D image, Vector2 offset, float rotation) {
            Image = image;
            Offset = offset;
            Rotation = rotation;
        }
    }
}
