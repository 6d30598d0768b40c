using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Outbreak_On_Uranus
{
    class mirovia
    {
        /// <summary>
        /// These limits are plain instance fields, so each mirovia object carries its own copy and can
        /// change it.
        /// </summary>
        public int Duration_Max = 50;
        public int Speed_Dpad = 5;
        /// <summary>
        /// The left-stick speed is twice the d-pad speed, 10 against 5.
        /// </summary>
        public int Speed_LS = 10;
        /// <summary>
        /// Zoom_Timer starts at 0 and is not set to this maximum here.
        /// </summary>
        public float Zoom_Timer_Max = 20;

        public bool A_Pressed;
        public bool B_Pressed;
        public bool Is_Zoomed;

        public int Move_Speed;
        public int Image;
        public int Move_Duration;
        public int Move_Amount;

        public float Zoom_Timer;
        public float Scale;
        public float Width;
    }
}
