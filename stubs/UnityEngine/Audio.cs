// Stand-in for AudioClip and AudioSource: no sound device. A source "plays" its clip for the
// clip's length in game time (until stopped, when looping); volume and pitch are plain values.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        /// <summary>Placeholder clips are silent and one second long.</summary>
        public float length { get; internal set; } = 1f;
    }

    public class AudioBehaviour : Behaviour { }

    public sealed class AudioSource : AudioBehaviour
    {
        float startedAt;
        bool playing;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }

        public bool isPlaying =>
            playing && clip != null && (loop || Time.time - startedAt < clip.length / (pitch <= 0f ? 1f : pitch) - 1e-4f);

        /// <summary>Seconds since the clip started.</summary>
        public float time => playing ? Time.time - startedAt : 0f;

        public void Play()
        {
            startedAt = Time.time;
            playing = true;
        }

        public void Stop() => playing = false;

        public void PlayOneShot(AudioClip clip) { }
    }
}
