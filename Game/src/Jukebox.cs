/*
 * Plays one music track at a time through a single AudioSource on a shared GameObject that is
 * created on first use. PlayMusic ignores the clip that is already current, stops the old track
 * and starts the new one. The paused flag outlives track changes, so while music is switched off a
 * newly started track is paused at once.
 */
using VikingEngine;

namespace Game {
    public static class Jukebox {
        private static AudioClip menuMusic = new AudioClip("Audio/Music/menu", .2f, true);
        private static AudioClip gameMusic = new AudioClip("Audio/Music/game", .1f, true);

        private static AudioClip currentlyPlaying;

        private static GameObject _gameObject;
        /// <summary>
        /// Creates the GameObject on the first access and looks the component up again on every
        /// later access.
        /// </summary>
        private static AudioSource AudioSource {
            get {
                if (_gameObject == null) {
                    _gameObject = new GameObject();
                    _gameObject.AddComponent<AudioSource>();
                }

                return _gameObject.GetComponent<AudioSource>();
            }
        }

        private static bool paused = false;
        public static void PlayMusic(AudioClip clip) {
            // Don't play the same song multiple times
            if (currentlyPlaying == clip)
            {
                return;
            }

            currentlyPlaying = clip;

            StopMusic();
            AudioSource.Play(clip);

            // Play starts the track audibly, so it is paused again when music is switched off.
            if(paused == true) {
                PauseMusic();
            }
        }
        public static void StopMusic() {
            AudioSource.Stop();
        }
        public static void PauseMusic() {
            // Set even when nothing is playing, so the next PlayMusic starts paused.
            paused = true;
            AudioSource.Pause();
        }

        public static void ResumeMusic() {
            paused = false;
            AudioSource.Resume();
        }

        public static void PlayMenu() {
            PlayMusic(menuMusic);
        }
        public static void PlayGame() {
            PlayMusic(gameMusic);
        }
    }
}
