/*
 * Holds text, colour and timing for one message, with an Active flag set by whichever constructor
 * is used.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace Outbreak_On_Uranus
{
    class message
    {
        public message(string text, Color colour, int time)
        {
            Text = text;
            Colour = colour;
            Time = time;

            Active = true;
        }
        /// <summary>
        /// Creates an inactive message with null Text, zero Time and a default Colour.
        /// </summary>
        public message()
        {
            Active = false;
        }

        public float Counter_Max = 10;
        
        public float Nudge = 25;

        public bool Active;

        /// <summary>
        /// Starts equal to Counter_Max, both 10.
        /// </summary>
        public float Counter = 10;

        public int Stage;
        public int Time;

        public string Text;

        public Color Colour;
    }
}
