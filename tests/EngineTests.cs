/*
 * Checks engine behaviour that scenes build on: when pending objects join a scene and when their
 * scripts start, update and are removed, and when a scene switch takes effect. It also covers
 * component reuse, sprite animation stepping, camera scaling, save-file reload, audio muting and
 * the angle helper. Most tests build their own scene, activate it through TestEngine, and then
 * advance it frame by frame, reading results between frames.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using VikingEngine;
using Xunit;

namespace Game.Tests
{
    public class EngineTests
    {
        /// <summary>
        /// Writes one line per lifecycle call into a shared log, and in Start also records whether
        /// an object named b can already be found in the active scene.
        /// </summary>
        class Probe : Component, IScriptable
        {
            /// <summary>
            /// Static and shared, so the test clears it before use.
            /// </summary>
            public static List<string> Log = new List<string>();
            public void Start() { Log.Add("start " + gameObject.Name + " sees b: " + (GameWorld.I.GetActiveScene().FindObjectByName("b") != null)); }
            public void Update() { Log.Add("update " + gameObject.Name); }
            public void Removed() { Log.Add("removed " + gameObject.Name); }
        }

        class CountingScene : Scene
        {
            public int Starts;
            public override void Start() { Starts++; }
        }

        [Fact]
        public void PendingObjectsAllJoinBeforeAnyStartAndStartRunsOnce()
        {
            Scene scene = new Scene();
            Probe.Log.Clear();
            TestEngine.Run(() =>
            {
                GameObject a = new GameObject { Name = "a" };
                a.AddComponent<Probe>();
                scene.AddGameObject(a);
                scene.AddGameObject(new GameObject { Name = "b" });
                // Before activation both objects are pending, so only the search that includes
                // pending objects (second argument true) finds b.
                Assert.NotNull(scene.FindObjectByName("b", true));
                Assert.Null(scene.FindObjectByName("b"));
            });
            TestEngine.Activate(scene);
            TestEngine.Run(() => scene.RemoveGameObject(scene.FindObjectByName("a")));
            TestEngine.Frames(1);
            // The first line shows that b had already joined when a's Start ran, so both pending
            // objects joined before any Start.
            Assert.Equal("start a sees b: True", Probe.Log[0]);
            Assert.Equal("update a", Probe.Log[1]);
            Assert.Equal("removed a", Probe.Log[Probe.Log.Count - 1]);
            // Start is logged once, although a took part in frames before it was removed.
            Assert.Single(Probe.Log, line => line.StartsWith("start"));
        }

        [Fact]
        public void SceneSwitchWaitsForTheNextFrameAndStartRunsOnEachActivation()
        {
            CountingScene first = new CountingScene();
            CountingScene second = new CountingScene();
            TestEngine.Activate(first);
            TestEngine.Run(() =>
            {
                // The second call just overwrites the stored request, so SwitchScene takes the
                // switch once and starts second a single time.
                GameWorld.I.SetActiveScene(second);
                GameWorld.I.SetActiveScene(second);
                // Inside the same update the old scene is still the active one.
                Assert.Same(first, GameWorld.I.GetActiveScene());
            });
            TestEngine.Frames(1);
            TestEngine.Activate(first);
            // first was started on both of its activations and second on its only one, giving 2
            // and 1.
            Assert.Equal(2, first.Starts);
            Assert.Equal(1, second.Starts);
        }

        [Fact]
        public void AddRequiredComponentReturnsTheOneAlreadyThere()
        {
            GameObject gameObject = new GameObject();
            Physics physics = gameObject.AddComponent<Physics>();
            // AddRequiredComponent, called on the animator, returns the Physics already on the
            // object instead of adding another.
            Assert.Same(physics, gameObject.AddComponent<Animator>().AddRequiredComponent<Physics>());
            Assert.Same(gameObject, physics.gameObject);
        }

        [Fact]
        public void AnimationAdvancesLoopsOrStopsAndNextFrameSteps()
        {
            Scene scene = new Scene();
            // Each animation has three 10×20 frames side by side at x 0, 10 and 20 and runs at fps
            // 10. They differ only in loop and autoStart.
            Animation once = new Animation { sprite = "Sprites/whitePixel", rectangles = Animation.GenerateHorizontalRectangles(10, 20, 3), fps = 10, autoStart = true };
            Animation looping = new Animation { sprite = "Sprites/whitePixel", rectangles = Animation.GenerateHorizontalRectangles(10, 20, 3), fps = 10, loop = true, autoStart = true };
            Animation stepped = new Animation { sprite = "Sprites/whitePixel", rectangles = Animation.GenerateHorizontalRectangles(10, 20, 3), fps = 10 };
            Animator[] animators = TestEngine.Run(() =>
            {
                Animator[] made = new Animator[3];
                Animation[] animations = { once, looping, stepped };
                for (int i = 0; i < 3; i++)
                {
                    GameObject gameObject = new GameObject();
                    made[i] = gameObject.AddComponent<Animator>();
                    made[i].Animation = animations[i];
                    scene.AddGameObject(gameObject);
                }
                return made;
            });
            Rectangle first = new Rectangle(0, 0, 10, 20);
            Rectangle last = new Rectangle(20, 0, 10, 20);
            System.Func<int, Rectangle> shown = i => animators[i].gameObject.GetComponent<SpriteRenderer>().SourceRectangle;
            TestEngine.Activate(scene);
            // The non-looping and the looping animation must both reach the last frame, x 20.
            Assert.True(TestEngine.FramesUntil(() => shown(0) == last && shown(1) == last, 30));
            // The looping one wraps back to x 0, while the non-looping one stays on its last
            // frame.
            Assert.True(TestEngine.FramesUntil(() => shown(1) == first, 10));
            Assert.Equal(last, shown(0));
            TestEngine.Run(() =>
            {
                // Without autoStart the third animation stays on frame 0 until NextFrame moves it
                // to x 10. Assigning the same animation again keeps that frame.
                Assert.Equal(first, shown(2));
                animators[2].NextFrame();
                Assert.Equal(new Rectangle(10, 0, 10, 20), shown(2));
                animators[2].Animation = stepped;
                Assert.Equal(new Rectangle(10, 0, 10, 20), shown(2));
            });
        }

        [Fact]
        public void CameraHeightDecidesHowMuchOfTheWorldIsShown()
        {
            TestEngine.Run(() =>
            {
                Camera camera = new GameObject().AddComponent<Camera>();
                camera.gameObject.Transform.Position = new Vector2(3, 3);
                camera.Height = 10;
                // With Height 10 and the camera at y 3, the point at y 8 is half the height below
                // it and lands at screen y 720. With Height 20, that edge moves to y 13. The
                // camera's own x maps to screen x 640.
                Assert.Equal(720, Vector2.Transform(new Vector2(3, 8), camera.GetViewMatrix()).Y, 2);
                camera.Height = 20;
                Assert.Equal(720, Vector2.Transform(new Vector2(3, 13), camera.GetViewMatrix()).Y, 2);
                Assert.Equal(640, Vector2.Transform(new Vector2(3, 13), camera.GetViewMatrix()).X, 2);
            });
        }

        [Fact]
        public void QuickSaveValuesSurviveAReloadFromTheFile()
        {
            QuickSave.SetValue("test_float", 1.25f);
            QuickSave.SetValue("test_bool", true);
            // Assigning FilePath, here to its own value, sits between the writes and the reads, so
            // the reads check what comes back after it. A missing key returns the default passed
            // in.
            QuickSave.FilePath = QuickSave.FilePath;
            Assert.Equal(1.25f, QuickSave.GetValue("test_float", float.NaN));
            Assert.True(QuickSave.GetValue("test_bool", false));
            Assert.True(float.IsNaN(QuickSave.GetValue("test_missing", float.NaN)));
        }

        [Fact]
        public void GlobalMuteSilencesEffectsWhilePauseAndResumeKeepTheMusic()
        {
            TestEngine.Run(() =>
            {
                AudioSource source = new GameObject().AddComponent<AudioSource>();
                try
                {
                    // GlobalMute is static, so the finally block turns it off and stops the source
                    // even when an assertion fails.
                    AudioSource.GlobalMute = true;
                    source.Play(new AudioClip("Audio/Game/Player/jump", 1f, false, false));
                    Assert.False(source.IsPlaying);
                    // Under the mute the jump clip did not play, but this music clip does, and
                    // Pause and Resume toggle its IsPlaying.
                    source.Play(new AudioClip("Audio/Music/menu", .2f, true));
                    Assert.True(source.IsPlaying);
                    source.Pause();
                    Assert.False(source.IsPlaying);
                    source.Resume();
                    Assert.True(source.IsPlaying);
                }
                finally
                {
                    AudioSource.GlobalMute = false;
                    source.Stop();
                }
            });
        }

        [Fact]
        public void AngleBetweenIsUnsignedDegrees()
        {
            // The angle is unsigned, so Up to Right and Up to Left both give 90. For (1, −1), its
            // normalized form dotted with Up (0, −1) is about 0.707, whose arccosine is 45
            // degrees.
            Assert.Equal(90, Vector2Extension.Up.AngleBetween(Vector2Extension.Right), 3);
            Assert.Equal(90, Vector2Extension.Up.AngleBetween(Vector2Extension.Left), 3);
            Assert.Equal(180, Vector2Extension.Left.AngleBetween(Vector2Extension.Right), 3);
            Assert.Equal(45, new Vector2(1, -1).AngleBetween(Vector2Extension.Up), 3);
        }
    }
}
