using System.Collections.Generic;
using Microsoft.Xna.Framework.Audio;

namespace VikingEngine
{
    /// <summary>
    /// Plays clips for its object, several at a time.
    /// </summary>
    public class AudioSource : Component
    {
        /// <summary>
        /// While set, sound effects are not played; music goes on.
        /// </summary>
        public static bool GlobalMute { get; set; }

        private List<SoundEffectInstance> instances = new List<SoundEffectInstance>();

        public void Play(AudioClip clip)
        {
            instances.RemoveAll(instance => instance.State == SoundState.Stopped);
            if (GlobalMute && !clip.IsMusic)
            {
                return;
            }
            SoundEffectInstance instance = Engine.ContentManager.Load<SoundEffect>(clip.Name).CreateInstance();
            instance.Volume = clip.Volume;
            instance.IsLooped = clip.Loop;
            instance.Play();
            instances.Add(instance);
        }

        public void Stop()
        {
            foreach (SoundEffectInstance instance in instances)
            {
                instance.Stop();
            }
            instances.Clear();
        }

        public void Pause()
        {
            foreach (SoundEffectInstance instance in instances)
            {
                instance.Pause();
            }
        }

        public void Resume()
        {
            foreach (SoundEffectInstance instance in instances)
            {
                instance.Resume();
            }
        }

        /// <summary>
        /// True while one of its clips plays.
        /// </summary>
        public bool IsPlaying => instances.Exists(instance => instance.State == SoundState.Playing);
    }
}
