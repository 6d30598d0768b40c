/*
 * Holds public state for one bill object: three integer counters, a target height, a list of
 * integers and a position.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Outbreak_On_Uranus
{
    class bill
    {
        public int Number;
        public int Down_Counter;
        public int Wait_Counter;
        public float Target_Y;

        public List<int> Pool = new List<int>();

        /// <summary>
        /// Every new instance starts at X 640, Y 0.
        /// </summary>
        public Vector2 Position = new Vector2(640, 0);
    }
}
