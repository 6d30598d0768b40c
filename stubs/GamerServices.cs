// Stand-in for XNA's Microsoft.Xna.Framework.GamerServices (Xbox sign-in, the Guide and billing),
// which MonoGame does not have on the desktop. Not a rebuild of those services: each pad has a
// signed-in local profile named after the computer's user, not a guest, not signed in to LIVE and
// not allowed to buy; the game is in trial mode, unpaid, unless a test sets SimulateTrialMode;
// the marketplace never sells; message boxes are real SDL boxes; the keyboard gives back its
// default text and the storage selector gives the one storage device at once.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon { None, Error, Warning, Alert }

    public enum NotificationPosition { TopLeft, TopCenter, TopRight, CenterLeft, Center, CenterRight, BottomLeft, BottomCenter, BottomRight }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get { return false; } }
    }

    public class SignedInGamer
    {
        public string Gamertag = Environment.UserName;
        public bool IsGuest { get { return false; } }
        public bool IsSignedInToLive { get { return false; } }
        public GamerPrivileges Privileges = new GamerPrivileges();
    }

    public class SignedInGamerCollection
    {
        SignedInGamer[] gamers = { new SignedInGamer(), new SignedInGamer(), new SignedInGamer(), new SignedInGamer() };

        public SignedInGamer this[PlayerIndex index] { get { return gamers[(int)index]; } }
    }

    public abstract class Gamer
    {
        public static readonly SignedInGamerCollection SignedInGamers = new SignedInGamerCollection();
    }

    public static class Guide
    {
        static Task<int?> messageBox;

        public static bool SimulateTrialMode = true;

        public static bool IsTrialMode { get { return SimulateTrialMode; } }

        public static bool IsVisible { get { return messageBox != null && !messageBox.IsCompleted; } }

        public static NotificationPosition NotificationPosition { get; set; }

        public static void ShowSignIn(int paneCount, bool onlineOnly) { }

        public static void ShowMarketplace(PlayerIndex player) { }

        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text, IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            List<string> labels = new List<string>(buttons);
            messageBox = Task.Run(() => ShowMessageBox(title, text, labels, focusButton));
            return messageBox;
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return ((Task<int?>)result).Result;
        }

        public static IAsyncResult BeginShowKeyboardInput(PlayerIndex player, string title, string description, string defaultText, AsyncCallback callback, object state)
        {
            return Task.FromResult(defaultText);
        }

        public static string EndShowKeyboardInput(IAsyncResult result)
        {
            return ((Task<string>)result).Result;
        }

        public static IAsyncResult BeginShowStorageDeviceSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return Task.FromResult(new StorageDevice());
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }

        [StructLayout(LayoutKind.Sequential)]
        struct SDL_MessageBoxButtonData { public uint flags; public int buttonid; public IntPtr text; }

        [StructLayout(LayoutKind.Sequential)]
        struct SDL_MessageBoxData { public uint flags; public IntPtr window, title, message; public int numbuttons; public IntPtr buttons, colorScheme; }

        [DllImport("libSDL2-2.0.so.0")]
        static extern int SDL_ShowMessageBox(ref SDL_MessageBoxData data, out int buttonid);

        /// <summary>
        /// Shows a modal box with buttons left to right; the focused one answers Return. Gives the
        /// chosen button's index, or null when the box is closed without one.
        /// </summary>
        static int? ShowMessageBox(string title, string text, List<string> labels, int focusButton)
        {
            List<IntPtr> strings = new List<IntPtr>();
            SDL_MessageBoxButtonData[] buttons = new SDL_MessageBoxButtonData[labels.Count];
            for (int i = 0; i < labels.Count; i++)
            {
                strings.Add(Marshal.StringToCoTaskMemUTF8(labels[i]));
                buttons[i] = new SDL_MessageBoxButtonData { flags = i == focusButton ? 1u : 0u, buttonid = i, text = strings[i] };
            }
            GCHandle pinned = GCHandle.Alloc(buttons, GCHandleType.Pinned);
            try
            {
                SDL_MessageBoxData data = new SDL_MessageBoxData { flags = 0x80, title = Marshal.StringToCoTaskMemUTF8(title), message = Marshal.StringToCoTaskMemUTF8(text), numbuttons = labels.Count, buttons = pinned.AddrOfPinnedObject() };
                strings.Add(data.title);
                strings.Add(data.message);
                int choice;
                if (SDL_ShowMessageBox(ref data, out choice) != 0 || choice < 0) return null;
                return choice;
            }
            finally
            {
                pinned.Free();
                foreach (IntPtr s in strings) Marshal.FreeCoTaskMem(s);
            }
        }
    }
}
