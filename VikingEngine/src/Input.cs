using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace VikingEngine
{
    /// <summary>
    /// Keyboard and mouse as read once at the start of each frame.
    /// </summary>
    public static class Input
    {
        /// <summary>
        /// Where the states come from: the real devices unless replaced.
        /// </summary>
        public static Func<KeyboardState> ReadKeyboard = Keyboard.GetState;
        public static Func<MouseState> ReadMouse = Mouse.GetState;

        private static KeyboardState keyboard;
        private static KeyboardState previousKeyboard;
        private static MouseState mouse;
        private static MouseState previousMouse;

        public static Vector2 MousePosition => new Vector2(mouse.X, mouse.Y);

        /// <summary>
        /// True on the frame the left button goes down.
        /// </summary>
        public static bool MouseClicked => mouse.LeftButton == ButtonState.Pressed && previousMouse.LeftButton == ButtonState.Released;

        internal static void Update()
        {
            previousKeyboard = keyboard;
            previousMouse = mouse;
            keyboard = ReadKeyboard();
            mouse = ReadMouse();
        }

        /// <summary>
        /// True while any of the keys is held.
        /// </summary>
        public static bool Key(Keys[] keys)
        {
            return keys.Any(key => keyboard.IsKeyDown(key));
        }

        /// <summary>
        /// True when any of the keys went down this frame.
        /// </summary>
        public static bool KeyDown(Keys[] keys)
        {
            return keys.Any(key => keyboard.IsKeyDown(key) && previousKeyboard.IsKeyUp(key));
        }
    }
}
