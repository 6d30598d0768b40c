/*
 * Places a special item at x 1380 with a random height, the same placement drop uses, and a
 * special_type made by casting MyMath.GetRandomInteger(0, 2) to the enum.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace Outbreak_On_Uranus {
    class special {
        public special_type Type;
        public Vector2 Position;
        public special() {
            Position = new Vector2( 1380, MyMath.GetRandomInteger(360,548));
            Type = (special_type)MyMath.GetRandomInteger(0, 2);
        }
    }
}
