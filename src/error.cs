/*
 * Plain data for one message box request: the target player, status flags, the pending async
 * result, and the title, text, button labels and icon.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace Outbreak_On_Uranus {
    class error {
        public PlayerIndex Player;
        public bool Requested,
            Show,
            Warned,
            No_Load;
        public IAsyncResult Result;
        public string Title,
            Text;
        public List<string> Buttons;
        public MessageBoxIcon Alert;
    }
}
