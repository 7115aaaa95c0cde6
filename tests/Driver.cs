using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Xunit;

namespace WindowsGame2.Tests
{
    /// <summary>
    /// One Game1 runs its own loop for all the tests, which drive it with real X input (xdotool)
    /// and read its state on its own thread, between two updates.
    /// </summary>
    static class Driver
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly ConcurrentQueue<Action> actions = new ConcurrentQueue<Action>();
        public static Thread Loop;
        public static Game1.GameState? FirstState;
        static string window;

        public static Game1 RunningGame
        {
            get
            {
                lock (actions)
                    if (Loop == null)
                    {
                        Loop = new Thread(() =>
                        {
                            var game = new Game1();
                            game.Components.Add(new Hook(game));
                            game.Run();
                        });
                        Loop.Start();
                        Assert.True(SpinWait.SpinUntil(() => FirstState != null, 60000), "the game does not start");
                        window = Xdotool($"search --sync --onlyvisible --pid {Environment.ProcessId}");
                    }
                return Game1._game1;
            }
        }

        /// <summary>Updated by the game after its own update: runs what the tests queued.</summary>
        class Hook : GameComponent
        {
            public Hook(Game game) : base(game) { }

            public override void Update(GameTime gameTime)
            {
                if (FirstState == null)
                    FirstState = Game1._game1.gameState;
                while (actions.TryDequeue(out Action action))
                    action();
            }
        }

        public static T OnGame<T>(Func<T> read)
        {
            T result = default(T);
            var done = new ManualResetEventSlim();
            actions.Enqueue(() => { result = read(); done.Set(); });
            Assert.True(done.Wait(TimeSpan.FromSeconds(30)), "the game loop does not run");
            return result;
        }

        public static void OnGame(Action act)
        {
            OnGame(() => { act(); return 0; });
        }

        /// <summary>Waits until the condition, read on the game's thread, holds.</summary>
        public static void WaitUntil(Func<bool> condition, double seconds = 30)
        {
            var deadline = DateTime.Now.AddSeconds(seconds);
            while (!OnGame(condition))
            {
                Assert.True(DateTime.Now < deadline, "timed out waiting for the game");
                Thread.Sleep(20);
            }
        }

        public static string Xdotool(string args)
        {
            using (Process xdotool = Process.Start(new ProcessStartInfo("xdotool", args) { RedirectStandardOutput = true }))
            {
                string output = xdotool.StandardOutput.ReadToEnd();
                xdotool.WaitForExit();
                return output.Trim();
            }
        }

        /// <summary>Presses a mouse button at a point of the game's 800x600 window.</summary>
        public static void Click(int x, int y, int button = 1, int milliseconds = 300)
        {
            Rectangle window = RunningGame.Window.ClientBounds;
            Xdotool($"mousemove {window.X + x} {window.Y + y} mousedown {button}");
            Thread.Sleep(milliseconds);
            Xdotool($"mouseup {button}");
            Thread.Sleep(100);
        }

        /// <summary>A bare move does not reach the game here; the right button, which it ignores, does.</summary>
        public static void Hover(int x, int y)
        {
            Click(x, y, 3);
        }

        public static void Hold(string keys, int milliseconds)
        {
            Xdotool("keydown " + keys);
            Thread.Sleep(milliseconds);
            Xdotool("keyup " + keys);
            Thread.Sleep(100);
        }

        public static T Get<T>(object owner, string name)
        {
            FieldInfo field = owner.GetType().GetField(name, All);
            return (T)(field != null ? field.GetValue(owner) : owner.GetType().GetProperty(name, All).GetValue(owner));
        }

        /// <summary>
        /// Gives the game's window the keyboard (without it the game also slows down), rebuilds
        /// every object at level 1, as a new game does, and shows the given screen.
        /// </summary>
        public static void Reset(Game1.GameState state)
        {
            Game1 game = RunningGame;
            Xdotool("windowfocus --sync " + window);
            OnGame(() =>
            {
                typeof(Game1).GetProperty("LEVEL", All).SetValue(game, 1);
                game.gameover = false;
                game.ispaused = false;
                typeof(Game1).GetMethod("LoadContent", All).Invoke(game, null);
                game.gameState = state;
            });
        }

        public static Mytank Tank => Get<Mytank>(RunningGame, "mytank");

        public static List<Enemytank> Enemies => Get<List<Enemytank>>(Get<Level>(RunningGame, "LevelGame"), "listenemies");
    }
}
