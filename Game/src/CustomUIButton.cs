using System.Collections.Generic;

using VikingEngine;
using VikingEngine.UI;
using VikingEngine.UI.Elements;

namespace Game {
    /// <summary>
    /// Button that plays one of five random click sounds on hover and after its click handler,
    /// unless UsePlaySound is false.
    /// </summary>
    public class CustomUIButton : UIButton {
        private bool _usePlaySound = true;
        private AudioSource audioSource;
        private List<AudioClip> audioClips;

        public bool UsePlaySound { get => _usePlaySound; set => _usePlaySound = value; }

        // Add custom behaviour to the OnClick action
        private System.Action _onClick;
        public override System.Action OnClick {
            get => _onClick;
            set {
                _onClick = value;
                // Taken out and appended after the handler on every set, so assigning OnClick again
                // replaces the old handler and adding to it with += still plays one sound.
                _onClick -= PlaySound;
                _onClick += PlaySound;
            }
        }

        // Constructor
        public CustomUIButton() : base() {
            audioSource = new GameObject().AddComponent<AudioSource>();

            audioClips = new List<AudioClip>();
            audioClips.Add(new AudioClip("Audio/UI/button_click_1", 1));
            audioClips.Add(new AudioClip("Audio/UI/button_click_2", 1));
            audioClips.Add(new AudioClip("Audio/UI/button_click_3", 1));
            audioClips.Add(new AudioClip("Audio/UI/button_click_4", 1));
            audioClips.Add(new AudioClip("Audio/UI/button_click_5", 1));

            OnHoverEnter += PlaySound;
        }

        private void PlaySound() {
            if (!UsePlaySound) {
                return;
            }
            // NextInt is given Count as the upper bound, so the upper bound is taken as exclusive
            // here; with five clips, index 0 to 4.
            audioSource.Play(audioClips[Rng.NextInt(0, audioClips.Count)]);
        }
    }
}
