using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Outbreak_On_Uranus.Tests
{
    /// <summary>
    /// Starts the real game on the display (Xvfb in CI), steps it one frame at a time as its own
    /// loop would, with a fresh save folder, and plays it with SDL virtual game controllers.
    /// </summary>
    public sealed class GameDriver : IDisposable
    {
        public const int A = 0, B = 1, X = 2, Y = 3, Back = 4, Start = 6, LB = 9, RB = 10, DPadUp = 11, DPadDown = 12, DPadLeft = 13, DPadRight = 14;
        public const int LeftX = 0, LeftY = 1, RightX = 2, RightY = 3, LeftTrigger = 4, RightTrigger = 5;

        const string SDL = "libSDL2-2.0.so.0";
        [DllImport(SDL)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(SDL)] static extern IntPtr SDL_JoystickOpen(int index);
        [DllImport(SDL)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(SDL)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
        [DllImport(SDL)] static extern void SDL_ShowWindow(IntPtr window);

        public readonly Game1 Game;
        public readonly string SaveFolder;
        readonly IntPtr[] pads = new IntPtr[4];
        readonly object platform;
        readonly MethodInfo pumpEvents;

        public GameDriver(bool trial = true, string saveFolder = null)
        {
            SaveFolder = saveFolder ?? Directory.CreateTempSubdirectory("outbreak").FullName;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", SaveFolder);
            Guide.SimulateTrialMode = trial;
            Game = new Game1();
            Game.IsFixedTimeStep = false;
            platform = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
            pumpEvents = platform.GetType().GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance);
            Frames(1);
            SDL_ShowWindow(Game.Window.Handle);
            Pad(0);
        }

        /// <summary>The save file the game reads and writes for this run.</summary>
        public string SaveFile { get { return Path.Combine(SaveFolder, "Game_Save", "Game_Save.sav"); } }

        /// <summary>Attaches virtual pads up to this one; the n-th attached is PlayerIndex n.</summary>
        public IntPtr Pad(int pad)
        {
            for (int i = 0; i <= pad; i++)
                if (pads[i] == IntPtr.Zero)
                {
                    pads[i] = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
                    Frames(2);
                }
            return pads[pad];
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                pumpEvents.Invoke(platform, null);
                Game.RunOneFrame();
            }
        }

        /// <summary>Steps frames until the condition holds; false if it never does.</summary>
        public bool Until(Func<bool> condition, int maxFrames = 3000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                Frames(1);
            }
            return condition();
        }

        public void Hold(int pad, int button, bool down) { SDL_JoystickSetVirtualButton(Pad(pad), button, (byte)(down ? 1 : 0)); }

        public void Axis(int pad, int axis, short value) { SDL_JoystickSetVirtualAxis(Pad(pad), axis, value); }

        /// <summary>Presses a button for one frame and lets it go.</summary>
        public void Tap(int button, int pad = 0)
        {
            Hold(pad, button, true);
            Frames(1);
            Hold(pad, button, false);
            Frames(2);
        }

        public T Get<T>(string name)
        {
            return (T)Member(name).GetValue(Game);
        }

        public void Set(string name, object value) { Member(name).SetValue(Game, value); }

        public object Call(string name, params object[] args)
        {
            return typeof(Game1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Game, args);
        }

        static FieldInfo Member(string name)
        {
            return typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) ?? throw new MissingFieldException(name);
        }

        /// <summary>Reads a field of an object the game holds (a zombie, the highscore table...).</summary>
        public static T Of<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static void SetOf(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        public string State { get { return Get<object>("State").ToString(); } }

        public bool Settled(string state) { return State == state && Get<int>("Fade") == 0 && Get<int>("FadeTarget") == 0; }

        /// <summary>From the start to the title's PRESS START.</summary>
        public void ToTitle()
        {
            if (!Until(() => Settled("Title"))) throw new TimeoutException("title");
        }

        /// <summary>Start on the pad, then the profile and save data, until the menu takes input.</summary>
        public void ToMenu(int pad = 0)
        {
            ToTitle();
            Tap(Start, pad);
            if (!Until(() => !Get<bool>("Press_Start") && Get<bool>("DataLoaded") && Get<int>("SaveGameRequested") == 0)) throw new TimeoutException("menu");
        }

        /// <summary>From the start to the first frame of play of the first level.</summary>
        public void ToPlay()
        {
            ToMenu();
            Tap(A);
            if (!Until(() => Settled("Play"))) throw new TimeoutException("play");
        }

        /// <summary>Waits for the Guide's message box with this title and clicks one of its buttons.</summary>
        public void AnswerBox(string title, int button, int buttons)
        {
            // SDL shows the box from a child it forks: starting xwininfo while it forks would hand
            // that child the pipe .NET waits on for the exec, and the two would wait on each other.
            if (!Until(BoxForked)) throw new TimeoutException(title);
            // A click that comes before the box takes input is lost: find it and click again.
            for (int tries = 0; Guide.IsVisible && tries < 3; tries++)
            {
                Match box = Match.Empty;
                Until(() => !Guide.IsVisible || (box = Regex.Match(Run("xwininfo", "-root -tree"), "\"" + title + "\": \\(\\)\\s+(\\d+)x(\\d+)\\+(-?\\d+)\\+(-?\\d+)")).Success, 600);
                if (!box.Success) continue;
                int[] at = { int.Parse(box.Groups[1].Value), int.Parse(box.Groups[2].Value), int.Parse(box.Groups[3].Value), int.Parse(box.Groups[4].Value) };
                // SDL lays equal buttons out left to right, centred along the bottom edge.
                Run("xdotool", "mousemove " + (at[2] + at[0] / 2 + (2 * button - (buttons - 1)) * 30) + " " + (at[3] + at[1] - 20) + " click 1");
                Until(() => !Guide.IsVisible, 1000);
            }
            if (Guide.IsVisible) throw new TimeoutException(title);
        }

        static bool BoxForked()
        {
            foreach (string process in Directory.GetDirectories("/proc"))
            {
                try { if (Regex.Match(File.ReadAllText(process + "/status"), @"PPid:\s+(\d+)").Groups[1].Value == Environment.ProcessId.ToString()) return true; }
                catch (IOException) { }
            }
            return false;
        }

        static string Run(string program, string args)
        {
            Process process = Process.Start(new ProcessStartInfo(program, args) { RedirectStandardOutput = true });
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        public void Dispose()
        {
            // A box a failed test left open would hold every later game: SDL shows it from a
            // child process, and ending that child closes it. The child is a copy of this process
            // with its signal handlers, so SIGTERM would end this one too: it gets SIGKILL.
            if (Guide.IsVisible) Run("pkill", "-KILL -P " + Environment.ProcessId);
            // MonoGame deletes a closed device's GL context in its run loop, which the tests step
            // around, and no longer can once SDL has quit with the game: delete it before, or the
            // textures of every game of this process stay in memory.
            ((IDisposable)Game.Services.GetService(typeof(IGraphicsDeviceService))).Dispose();
            typeof(GraphicsDevice).GetMethod("DisposeContexts", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Game.Dispose();
            // MonoGame shuts OpenAL down with the game but keeps it marked as started, so the next
            // game of this process would have no sound system.
            FieldInfo sound = typeof(SoundEffect).GetField("_systemState", BindingFlags.NonPublic | BindingFlags.Static);
            sound.SetValue(null, Enum.ToObject(sound.FieldType, 0));
        }
    }
}
