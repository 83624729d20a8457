/*
 * Builds its audio clip once, at construction, from the given content name, and plays it through
 * DirectorBehaviour each time it starts.
 */
using VikingEngine;

namespace Game.Director
{
    class PlaySound : Keyframe
    {
        private AudioClip clip;

        public PlaySound(string audio) : base(0f)
        {
            clip = new AudioClip(audio, 1f);
        }

        protected override void OnKeyframeStart()
        {
            DirectorBehaviour.PlayAudio(clip);
            EndKeyframe();
        }

        protected override void OnKeyframeEndEarly()
        {
            // In skip mode this runs right after the start has played the clip, so a skipped
            // cutscene stops the sound again.
            DirectorBehaviour.StopAudio();
        }

        protected override void OnKeyframeUpdate()
        {
        }

        protected override void OnKeyframeEnd()
        {
        }
    }
}
