using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework.Input;
using VikingEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// One engine running the game on a thread of its own, since MonoGame wants every call on the
    /// thread that made its window; keys and mouse come from the fields here.
    /// </summary>
    static class TestEngine
    {
        public static Keys[] HeldKeys = new Keys[0];
        public static MouseState Mouse;

        private static BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static Engine engine;

        static TestEngine()
        {
            QuickSave.FilePath = Path.Combine(Path.GetTempPath(), "quicksave-" + Guid.NewGuid() + ".json");
            Input.ReadKeyboard = () => new KeyboardState(HeldKeys);
            Input.ReadMouse = () => Mouse;
            new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true }.Start();
            // Queued without waiting: the engine thread reads these fields only after this
            // static constructor has finished.
            work.Add(() => { engine = new Engine(new GameWorld()); engine.RunOneFrame(); });
        }

        public static void Run(Action action)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() => { try { action(); } catch (Exception e) { error = e; } done.Set(); });
                done.Wait();
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Throw(error);
            }
        }

        public static T Run<T>(Func<T> function)
        {
            T result = default;
            Run(() => { result = function(); });
            return result;
        }

        public static void Frames(int count)
        {
            Run(() => { for (int i = 0; i < count; i++) engine.RunOneFrame(); });
        }

        /// <summary>
        /// Runs frames until the condition holds, at most max of them; says whether it held.
        /// </summary>
        public static bool FramesUntil(Func<bool> condition, int max = 600)
        {
            return Run(() =>
            {
                for (int i = 0; i < max; i++)
                {
                    if (condition()) return true;
                    engine.RunOneFrame();
                }
                return condition();
            });
        }

        /// <summary>
        /// Makes the scene active and runs a frame, so its objects have joined and started.
        /// </summary>
        public static void Activate(Scene scene)
        {
            Run(() => GameWorld.I.SetActiveScene(scene));
            Frames(1);
        }

        /// <summary>
        /// Holds the keys for a number of frames, then lets go.
        /// </summary>
        public static void Hold(int frames, params Keys[] keys)
        {
            HeldKeys = keys;
            Frames(frames);
            HeldKeys = new Keys[0];
        }
    }
}
