using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using BUTTON;
using BUTTON.States;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BUTTON.Tests
{
    /// <summary>
    /// Runs the real Game1 under Game.Run() with a component that plays a script:
    /// each step yields null (one frame), a Func&lt;bool&gt; (wait until true), a
    /// number (wait that many seconds) or a nested script. Keys reach the game as
    /// SDL events in the libSDL2 that MonoGame loaded.
    /// </summary>
    public static class Harness
    {
        /// <summary>
        /// Sized as a whole SDL_Event, because SDL_PushEvent copies that many bytes from the
        /// pointer; fields not set here stay zero.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 56)]
        struct KeyEvent
        {
            /// <summary>
            /// Field order and widths follow SDL2's keyboard event; Sym carries the keycode taken
            /// from SdlKeys.
            /// </summary>
            public uint Type, Timestamp, WindowId;
            public byte State, Repeat, Pad2, Pad3;
            public int Scancode, Sym;
            public ushort Mod;
        }

        /// <summary>
        /// Every Game1 stays referenced for the life of the test process; see the note in Run.
        /// </summary>
        static readonly List<Game1> games = new List<Game1>();

        unsafe delegate int PushEvent(KeyEvent* ev);
        static PushEvent push;

        /// <summary>
        /// Only these keys can be pressed: Key throws KeyNotFoundException for any other, and Run
        /// releases every key listed here after each game.
        /// </summary>
        public static readonly Dictionary<Keys, int> SdlKeys = new Dictionary<Keys, int>
        {
            { Keys.D1, 0x31 }, { Keys.D2, 0x32 }, { Keys.D3, 0x33 }, { Keys.D4, 0x34 },
            { Keys.D5, 0x35 }, { Keys.D6, 0x36 }, { Keys.D7, 0x37 }, { Keys.D8, 0x38 },
            { Keys.Enter, 0x0D }, { Keys.Back, 0x08 }, { Keys.Escape, 0x1B },
            { Keys.Right, 0x4000004F }, { Keys.Left, 0x40000050 }, { Keys.Down, 0x40000051 }, { Keys.Up, 0x40000052 },
        };

        /// <summary>
        /// Reads MonoGame's internal Sdl.NativeLibrary handle by reflection, so events go to the
        /// same libSDL2 that MonoGame polls; if that type or field is renamed, this fails with a
        /// NullReferenceException.
        /// </summary>
        public static IntPtr SdlLibrary()
        {
            return (IntPtr)Type.GetType("Sdl, MonoGame.Framework").GetField("NativeLibrary").GetValue(null);
        }

        public static unsafe void Key(Keys key, bool down)
        {
            // Resolved on the first key and reused for every later one.
            if (push == null)
                push = Marshal.GetDelegateForFunctionPointer<PushEvent>(NativeLibrary.GetExport(SdlLibrary(), "SDL_PushEvent"));
            // 0x300 and 0x301 are SDL_KEYDOWN and SDL_KEYUP.
            KeyEvent ev = new KeyEvent { Type = down ? 0x300u : 0x301u, State = (byte)(down ? 1 : 0), Sym = SdlKeys[key] };
            // The event is only queued; the game sees it the next time MonoGame pumps SDL events,
            // which is why Tap waits.
            push(&ev);
        }

        /// <summary>Press and release a key; each is waited for until the game has seen it (the game
        /// can run several updates before SDL's events are read again).</summary>
        public static IEnumerable Tap(Keys key)
        {
            Key(key, true);
            // Polls each update until MonoGame's keyboard state shows the key, then waits one more
            // frame so the game's own Update has run with the key down.
            yield return (Func<bool>)(() => Keyboard.GetState().IsKeyDown(key));
            yield return null;
            // Released only after the press was seen, so both events cannot land in the same pump
            // and hide the press.
            Key(key, false);
            yield return (Func<bool>)(() => Keyboard.GetState().IsKeyUp(key));
            yield return null;
        }

        /// <summary>
        /// Each null is one Driver update; zero or less yields nothing.
        /// </summary>
        public static IEnumerable Frames(int n)
        {
            for (int i = 0; i < n; i++)
                yield return null;
        }

        /// <summary>
        /// Finds a field on the object's runtime type, public or not; private fields declared on a
        /// base class are not found, and a missing name ends in a NullReferenceException.
        /// </summary>
        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }

        public static T GetStatic<T>(Type owner, string field)
        {
            // Only non-public static fields are searched; a public static field is not found.
            return (T)owner.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        public static void Set(object owner, string field, object value)
        {
            owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(owner, value);
        }

        public static IButtonState State(Game1 game)
        {
            return Get<IButtonState>(game.getStateInfo(), "currentState");
        }

        /// <summary>Wait until the game is in a state of type T.</summary>
        public static Func<bool> In<T>(Game1 game)
        {
            // Checked once per update, so a state entered and left between two updates is missed.
            return () => State(game) is T;
        }

        /// <summary>The text lines the sprite manager shows in the middle of the screen.</summary>
        public static string ScreenText(Game1 game)
        {
            List<BUTTON.Graphics.Fonts> lines = Get<List<BUTTON.Graphics.Fonts>>(game.getStateInfo().GetSpriteManager(), "condList");
            // With no lines the result matches no expected text, so a wait on a line keeps polling
            // instead of failing.
            return lines.Count == 0 ? "" : lines[0].getFullText();
        }

        /// <summary>Skips the boot screens: the state machine goes straight to the main menu.</summary>
        public static IEnumerable AtMainMenu(Game1 game)
        {
            // Built with the game's own state info and sprite manager.
            StartAt(game, new MainMenu(game.getStateInfo(), game.getStateInfo().GetSpriteManager()));
            // Gives the menu's enter step and first draw time to run before the script reads it.
            yield return Frames(3);
        }

        /// <summary>From the main menu through "each player own controller" into the lobby.</summary>
        public static IEnumerable ToLobby(Game1 game)
        {
            // Enter on the first main-menu item opens the controller menu; Enter on that menu's
            // first item opens the lobby.
            yield return AtMainMenu(game);
            yield return Tap(Keys.Enter);
            yield return In<ControllerMenu>(game);
            yield return Tap(Keys.Enter);
            yield return In<AttractState>(game);
            yield return Frames(2);
        }

        /// <summary>The conditions the next round runs, in this order.</summary>
        public static void NextConditions(Game1 game, params BUTTON.Conditions.Condition[] conditions)
        {
            // Replaces whatever the manager had queued; call this before the round takes its
            // conditions.
            Queue<BUTTON.Conditions.Condition> queue = Get<Queue<BUTTON.Conditions.Condition>>(game.getStateInfo().getConditionManger(), "conditionQueue");
            queue.Clear();
            foreach (BUTTON.Conditions.Condition condition in conditions)
                queue.Enqueue(condition);
        }

        /// <summary>Skips the boot screens: the state machine goes straight to the given state.</summary>
        public static void StartAt(Game1 game, IButtonState state)
        {
            // Cleared first so that a queued boot screen cannot follow the chosen state and
            // replace it.
            Get<Queue<IButtonState>>(game.getStateInfo(), "stateQueue").Clear();
            Set(game.getStateInfo(), "currentState", state);
            // Makes the machine run the new state's enter step before its updates.
            game.getStateInfo().funcOrder = funcToCall.ON_ENTER;
        }

        /// <summary>
        /// Runs a new Game1 until the script ends (or timeoutSeconds pass) and rethrows what failed in it;
        /// with quits, the game must stop by itself before the script ends.
        /// </summary>
        public static void Run(Func<Game1, IEnumerable> script, double timeoutSeconds = 120, bool pcBuild = true, bool paid = false, bool quits = false)
        {
            // Statics outlive each game and all tests share one process with parallel runs off, so
            // each run resets the statics that scripts rely on.
            GlobalVars.isPcBuild = pcBuild;
            GlobalVars.isKeyboard = true;
            GlobalVars.setCurrentRoundNum(0);
            GlobalVars.setIsSlowMoRound(false);
            GlobalVars.setMaxNumStepsBack(GlobalVars.NUM_STEPS_SETTING_DEFAULT);
            // Trial mode is the demo; scripts check that it hides Epic Brawl and greys out the
            // adult slider.
            Guide.IsTrialMode = !paid;
            // kept, not disposed: disposing (or finalizing) quits SDL, and Mesa's GLX crashes when SDL opens it again
            Game1 game = new Game1();
            games.Add(game);
            // As a game component, the script runs inside Game.Run on the game's own update loop.
            Driver driver = new Driver(game, script(game).GetEnumerator(), timeoutSeconds);
            game.Components.Add(driver);
            try
            {
                // Returns after Game.Exit, whether the driver calls it at the end of the script or
                // on a failure, or the game calls it itself.
                game.Run();
            }
            finally
            {
                // Runs even if Run throws, so the next game starts with no pads and the stock
                // layout.
                Pads.DetachAll();
                GlobalVars.isCustomController = false;
                foreach (Keys key in SdlKeys.Keys)    // a game that quits on a key leaves it down for the next one
                    Key(key, false);
            }
            // ExceptionDispatchInfo keeps the stack trace the failure had inside the script.
            if (driver.Error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(driver.Error).Throw();
            // Done is set only when every step has run; with quits it must stay false, because the
            // game has to exit first.
            Assert.True(driver.Done != quits, quits ? "the game did not quit" : "the game stopped before its script ended");
        }

        /// <summary>
        /// Plays one script step per update. An IEnumerable is entered. A Func&lt;bool&gt; is
        /// polled each update until it returns true. An int or double waits that many seconds.
        /// Anything else, null included, waits one frame.
        /// </summary>
        class Driver : GameComponent
        {
            /// <summary>
            /// The top of the stack is the innermost script; when it ends it is popped, and its
            /// parent resumes in the same update.
            /// </summary>
            readonly Stack<IEnumerator> steps = new Stack<IEnumerator>();
            readonly DateTime deadline;
            Func<bool> waitFor;
            DateTime waitUntil;
            public Exception Error;
            public bool Done;

            public Driver(Game game, IEnumerator script, double timeoutSeconds) : base(game)
            {
                steps.Push(script);
                deadline = DateTime.Now.AddSeconds(timeoutSeconds);
            }

            public override void Update(GameTime gameTime)
            {
                try
                {
                    // Checked before any wait, so a condition that never holds ends as a
                    // TimeoutException that names the current state.
                    if (DateTime.Now > deadline)
                        throw new TimeoutException("script timed out in " + State((Game1)Game));
                    // Once the condition holds, the next step runs in this same update.
                    if (waitFor != null && !waitFor())
                        return;
                    waitFor = null;
                    if (DateTime.Now < waitUntil)
                        return;
                    // Entering or leaving a nested script takes no frame; only a yielded step that
                    // is not an IEnumerable ends the update.
                    while (steps.Count > 0)
                    {
                        if (!steps.Peek().MoveNext())
                        {
                            steps.Pop();
                            continue;
                        }
                        object step = steps.Peek().Current;
                        if (step is IEnumerable nested)
                        {
                            steps.Push(nested.GetEnumerator());
                            continue;
                        }
                        if (step is Func<bool> cond)
                            waitFor = cond;
                        else if (step is int || step is double)
                            waitUntil = DateTime.Now.AddSeconds(Convert.ToDouble(step));
                        return;
                    }
                    Done = true;
                    Game.Exit();
                }
                catch (Exception e)
                {
                    // Kept instead of thrown out of Update, so that the game exits and Run
                    // rethrows the exception after Game.Run returns.
                    Error = e;
                    Game.Exit();
                }
            }
        }
    }
}
