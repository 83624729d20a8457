/*
 * A zero-wait keyframe that disables every UI element of the active scene when built with true,
 * and enables them all again when built with false.
 */
using VikingEngine;
using VikingEngine.UI.Elements;

namespace Game.Director
{
    class HideAllUI : Keyframe
    {
        private bool value;

        public HideAllUI(bool value) : base(0f)
        {
            this.value = value;
        }

        protected override void OnKeyframeStart()
        {
            if (value)
            {
                foreach (UIBase element in Engine.I.Game.GetActiveScene().UIElements)
                {
                    element.Enabled = false;
                }
                // Elements still queued in UIElementsToAdd get the same Enabled value, so UI
                // waiting to be added is covered as well as UI already in the scene.
                foreach (UIBase element in Engine.I.Game.GetActiveScene().UIElementsToAdd)
                {
                    element.Enabled = false;
                }
            }
            else 
            {
                foreach (UIBase element in Engine.I.Game.GetActiveScene().UIElements)
                {
                    element.Enabled = true;
                }
                foreach (UIBase element in Engine.I.Game.GetActiveScene().UIElementsToAdd)
                {
                    element.Enabled = true;
                }
            }
            // With a wait of zero, EndKeyframe ends the keyframe and advances the director inside
            // this call.
            EndKeyframe();
        }

        protected override void OnKeyframeUpdate()
        {
        }

        protected override void OnKeyframeEnd()
        {
        }

        protected override void OnKeyframeEndEarly()
        {
        }
    }
}
