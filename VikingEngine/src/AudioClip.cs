namespace VikingEngine
{
    /// <summary>
    /// A sound by content name, with its volume and whether it loops. Music is not silenced by
    /// AudioSource.GlobalMute.
    /// </summary>
    public class AudioClip
    {
        public string Name { get; }
        public float Volume { get; }
        public bool Loop { get; }
        public bool IsMusic { get; }

        /// <summary>
        /// A clip given no more than its loop flag is music when it loops.
        /// </summary>
        public AudioClip(string name, float volume, bool loop = false) : this(name, volume, loop, loop)
        {
        }

        public AudioClip(string name, float volume, bool loop, bool isMusic)
        {
            Name = name;
            Volume = volume;
            Loop = loop;
            IsMusic = isMusic;
        }
    }
}
