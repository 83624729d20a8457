/*
 * Drives a UI button and image anchoring through the shared test engine, feeding mouse states
 * frame by frame and counting the callbacks the button fires. MakeButton builds a one-button
 * scene, parks the pointer at the origin and activates the scene. Each test then moves or presses
 * the pointer with Point, which runs one frame per state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using VikingEngine;
using VikingEngine.UI.Elements;
using Xunit;

namespace Game.Tests
{
    public class UITests
    {
        /// <summary>
        /// Only the left button varies; every other button stays released. One frame runs after the
        /// write so the engine samples the new state.
        /// </summary>
        private static void Point(int x, int y, bool pressed)
        {
            TestEngine.Mouse = new MouseState(x, y, 0, pressed ? ButtonState.Pressed : ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released);
            TestEngine.Frames(1);
        }

        private static (UIButton button, int[] clicks, int[] hovers) MakeButton()
        {
            // One-element arrays let the lambdas raise counts that the caller still sees after the
            // tuple is returned, because the tuple holds the array references.
            int[] clicks = { 0 };
            int[] hovers = { 0 };
            UIButton button = new UIButton { Size = new Vector2(100, 50), OnClick = () => clicks[0]++ };
            button.OnHoverEnter += () => hovers[0]++;
            Scene scene = new Scene();
            scene.AddUIElement(button);
            // The pointer starts released at (0, 0), so the scene begins with no hover or press on
            // the button.
            Point(0, 0, false);
            TestEngine.Activate(scene);
            return (button, clicks, hovers);
        }

        [Fact]
        public void AClickInsideRunsOnClickOnceAndOneOutsideDoesNot()
        {
            var (_, clicks, _) = MakeButton();
            // A press held over two frames and then released must count as exactly one click.
            Point(640, 360, true);
            Point(640, 360, true);
            Point(640, 360, false);
            Assert.Equal(1, clicks[0]);
            Point(700, 360, true);
            Point(700, 360, false);
            Assert.Equal(1, clicks[0]);
        }

        [Fact]
        public void HoverEnterFiresOncePerEntry()
        {
            var (_, _, hovers) = MakeButton();
            // Both points lie inside the button, so moving between them is no new entry. Leaving
            // to (10, 10) and coming back is a second entry.
            Point(600, 350, false);
            Point(610, 360, false);
            Assert.Equal(1, hovers[0]);
            Point(10, 10, false);
            Point(600, 350, false);
            Assert.Equal(2, hovers[0]);
        }

        [Fact]
        public void ADisabledButtonIgnoresAClick()
        {
            var (button, clicks, _) = MakeButton();
            button.Enabled = false;
            Point(640, 360, true);
            Point(640, 360, false);
            Assert.Equal(0, clicks[0]);
        }

        [Fact]
        public void AnchorsPlaceTheElementsOwnPointAtTheWindowsPoint()
        {
            TestEngine.Run(() =>
            {
                UIImage corner = new UIImage { Anchor = UIBase.UIAnchor.BottomRight, LocalPosition = new Vector2(-5, -5), Size = new Vector2(80, 80) };
                // BottomRight places the element's own bottom-right corner at the window's: 1280 −
                // 80 − 5 = 1195 and 720 − 80 − 5 = 635.
                Assert.Equal(new Vector2(1195, 635), corner.GetScreenPosition());
                UIImage cover = new UIImage { Size = new Vector2(1280, 720) };
                Assert.Equal(Vector2.Zero, cover.GetScreenPosition());
                UIImage timer = new UIImage { Anchor = UIBase.UIAnchor.TOP_LEFT, LocalPosition = new Vector2(10, -30) };
                Assert.Equal(new Vector2(10, 30), timer.GetScreenPosition());
                UIImage child = new UIImage { Anchor = UIBase.UIAnchor.ShapeContent, LocalPosition = new Vector2(3, 4) };
                corner.AddChild(child, false);
                // ShapeContent offsets from the parent's screen position: 1195 + 3 = 1198 and 635
                // + 4 = 639.
                Assert.Equal(new Vector2(1198, 639), child.GetScreenPosition());
            });
        }
    }
}
