/*
 * Intro scene that reveals the title image as if it were being drawn. After a one-second delay, a
 * blocker image slides right across the title at a speed tied to viewport width, while a child
 * hand image wobbles over it and a writing sound plays. Once the blocker passes the title's width
 * it drops downward, the sound stops, and one second later the constructor's callback runs. Update
 * drives all of this from Engine.TotalSeconds and DeltaTime.
 */
using System;
using Microsoft.Xna.Framework;
using VikingEngine;
using VikingEngine.UI;
using VikingEngine.UI.Elements;

namespace Game.Scenes
{
    internal class SplashScreen : Scene
    {
        private float startDelay = 1f;
        private float endDelay = 1f;
        private float handXOffset = 3f;
        private float secondsToDraw = 3f;
        private float handUpAndDownSpeed = 15f;
        private float handLeftToRightSpeed = 9f;
        private float fallSpeedInPixelPerSecond = 500f;

        private bool startAudio;
        private UIImage gameTitle;
        private UIImage titleBlocker;
        private UIImage hand;
        private GameObject audioGameObject;
        /// <summary>
        /// The callback is invoked on every Update once the end delay has passed, so it has to move
        /// the game off this scene or it fires again each frame.
        /// </summary>
        private Action callback;
        private float startTime;
        private float endTime;
        private float handSinAndCosValue;

        public SplashScreen(Action callback)
        {
            this.callback = callback;

            var camera = AddGameObject<CameraBuilder>().GetComponent<Camera>();
            camera.backgroundColor = new Color(237, 238, 241);

            audioGameObject = new GameObject();
            audioGameObject.AddComponent<AudioSource>();

            gameTitle = new UIImage
            {
                ImageName = "Sprites/UI/title"
            };

            AddUIElement(gameTitle);

            titleBlocker = new UIImage
            {
                ImageName = "Sprites/UI/titleBlocker",
                LocalPosition = new Vector2(0f, 0f)
            };

            AddUIElement(titleBlocker);

            hand = new UIImage
            {
                ImageName = "Sprites/UI/hand",
                Anchor = UIBase.UIAnchor.ShapeContent
            };

            // The hand is a child of the blocker, so its LocalPosition is relative to the blocker
            // and it travels with the sliding edge.
            titleBlocker.AddChild(hand, false);

            startTime = Engine.TotalSeconds + startDelay;
            startAudio = true;

            Jukebox.PlayMenu();
        }

        public override void Update(GameTime gameTime)
        {
            // Sizes are recomputed each frame so they follow the viewport. With the 12.8 ratio, a
            // 1280-wide viewport gives a 1024 by 80 title.
            gameTitle.Size = new Vector2(Engine.Viewport.Width / 1.25f, Engine.Viewport.Width / 1.25f / 12.8f);
            titleBlocker.Size = new Vector2(Engine.Viewport.Width / 1.25f, Engine.Viewport.Width / 1.25f / 12.8f);
            // The hand's height uses the width from the previous frame, so it reaches its final
            // ratio one frame after a resize.
            hand.Size = new Vector2(Engine.Viewport.Width / 2, hand.Size.X / 0.75f);
            if (Engine.TotalSeconds > startTime)
            {
                if (startAudio)
                {
                    startAudio = false;
                    var clip = new AudioClip("Audio/UI/writing_on_whiteboard", 1f, true, false);
                    audioGameObject.GetComponent<AudioSource>().Play(clip);
                }
                // The blocker moves right by viewport width divided by secondsToDraw per second.
                // For example, 1280 / 3 is about 427 per second, so it crosses the title, which is
                // 0.8 of the width, in about 2.4 seconds.
                titleBlocker.LocalPosition = titleBlocker.LocalPosition + Vector2Extension.Right * Engine.Viewport.Width / secondsToDraw * Engine.DeltaTime;

                if (titleBlocker.LocalPosition.X < gameTitle.Size.X)
                {
                    float height = gameTitle.Size.Y;
                    handSinAndCosValue += Engine.DeltaTime;
                    // The horizontal offset is -3 + 6 × cos(9t), ranging from -9 to 3. The
                    // vertical offset is the title height × sin(15t).
                    hand.LocalPosition = new Vector2(-handXOffset + Mathf.Cos(handSinAndCosValue * handLeftToRightSpeed) * (handXOffset * 2f), Mathf.Sin(handSinAndCosValue * handUpAndDownSpeed) * height);
                }
                else
                {
                    titleBlocker.LocalPosition = titleBlocker.LocalPosition + new Vector2(0f, fallSpeedInPixelPerSecond) * Engine.DeltaTime;
                    // An endTime of 0 marks the first frame past the title. The sound stops and
                    // the one-second end delay is set only once.
                    if (endTime == 0f)
                    {
                        audioGameObject.GetComponent<AudioSource>().Stop();
                        endTime = Engine.TotalSeconds + endDelay;
                    }
                    else if (Engine.TotalSeconds > endTime)
                    {
                        callback();
                    }
                }
            }
            base.Update(gameTime);
        }
    }
}
