// Stand-in for the KanKikuchi.AudioManager add-on, written from the game's calls: persistent
// singleton managers (BGM, SE, voice) that play clips loaded with Resources.Load<AudioClip>
// through AudioSources on their own GameObject, with delays and fades over game time, and the
// static BGMSwitcher. A clip is known by the string given (path) and by its file name (the part
// after the last '/'). Volume of a source = base volume x volumeRate x fade.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace KanKikuchi.AudioManager
{
    /// <summary>
    /// One instance per type, kept across scenes. A later duplicate destroys its GameObject; if none
    /// exists when Instance is read, one is found or created.
    /// </summary>
    public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindFirstObjectByType<T>(FindObjectsInactive.Include);
                    if (instance == null) instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return instance;
            }
        }

        protected virtual void Awake()
        {
            if (instance != null && instance != this)
            {
                Destroy(gameObject);
                return;
            }
            instance = (T)(object)this;
            DontDestroyOnLoad(gameObject);
        }
    }

    /// <summary>What the three managers share: the tracks they play and how they end.</summary>
    public abstract class AudioManager<T> : SingletonMonoBehaviour<T> where T : MonoBehaviour
    {
        sealed class Track
        {
            public AudioSource source;
            public string path, name;
            public float volumeRate, fade = 1f;
            public bool waiting;
            public float startAt;
            public Action callback;
            public bool fading, stopAfterFade;
            public float fadeFrom, fadeTo, fadeStart, fadeDuration;
            public Action fadeDone;

            public bool Playing => waiting || source.isPlaying;
            public bool Current => Playing && !stopAfterFade;
            public bool Is(string pathOrName) => path == pathOrName || name == pathOrName;
        }

        [NonSerialized] readonly List<Track> tracks = new List<Track>();
        [NonSerialized] float baseVolume = 1f;

        /// <summary>
        /// Starts a clip after the delay. Without duplicates, a clip already playing (and not fading
        /// out) is left as it is. fadeIn > 0 fades it in from silence once it starts, then calls
        /// fadeInDone. callback is called when the clip ends (at its end, or when stopped).
        /// </summary>
        internal void PlayTrack(string audioPath, float volumeRate, float delay, float pitch, bool isLoop, Action callback,
            bool allowsDuplicate, float fadeIn = 0f, Action fadeInDone = null)
        {
            string name = audioPath.Substring(audioPath.LastIndexOf('/') + 1);
            if (!allowsDuplicate && tracks.Exists(t => t.Current && t.Is(name))) return;
            var used = new HashSet<AudioSource>();
            foreach (var t in tracks) used.Add(t.source);
            AudioSource source = Array.Find(GetComponents<AudioSource>(), s => !used.Contains(s)) ?? gameObject.AddComponent<AudioSource>();
            source.Stop();
            source.clip = Resources.Load<AudioClip>(audioPath);
            source.pitch = pitch;
            source.loop = isLoop;
            var track = new Track
            {
                source = source, path = audioPath, name = name, volumeRate = volumeRate, callback = callback,
                waiting = true, startAt = Time.time + delay,
            };
            if (fadeIn > 0f)
            {
                track.fade = 0f;
                track.fading = true;
                track.fadeFrom = 0f;
                track.fadeTo = 1f;
                track.fadeDuration = fadeIn;
                track.fadeDone = fadeInDone;
            }
            else if (fadeInDone != null) track.fadeDone = fadeInDone;
            tracks.Add(track);
            Apply(track);
            if (delay <= 0f) Tick(track);
        }

        /// <summary>Stops every clip of this manager.</summary>
        public void Stop()
        {
            foreach (var t in tracks.ToArray()) End(t);
        }

        /// <summary>Stops the clips played with this path or file name.</summary>
        public void Stop(string audioPathOrName)
        {
            foreach (var t in tracks.ToArray())
                if (t.Is(audioPathOrName)) End(t);
        }

        /// <summary>Fades every clip of this manager to silence, stops it and calls back.</summary>
        public void FadeOut(float duration = 1, Action callback = null) => FadeOut(t => true, duration, callback);

        /// <summary>Fades the clips played with this path or file name to silence, stops them and calls back.</summary>
        public void FadeOut(string audioPathOrName, float duration = 1, Action callback = null) =>
            FadeOut(t => t.Is(audioPathOrName), duration, callback);

        void FadeOut(Predicate<Track> which, float duration, Action callback)
        {
            foreach (var t in tracks.ToArray())
            {
                if (!which(t)) continue;
                if (t.waiting)
                {
                    End(t);
                    continue;
                }
                t.fading = true;
                t.stopAfterFade = true;
                t.fadeFrom = t.fade;
                t.fadeTo = 0f;
                t.fadeStart = Time.time;
                t.fadeDuration = duration;
                t.fadeDone = null;
                Tick(t);
            }
            if (callback == null) return;
            if (duration <= 0f)
            {
                callback();
                return;
            }
            float end = Time.time + duration;
            Engine.updateRunners.Add(() =>
            {
                if (Time.time + 1e-4f < end) return true;
                callback();
                return false;
            });
        }

        /// <summary>True while a clip of this manager plays or waits for its delay.</summary>
        public bool IsPlaying() => tracks.Exists(t => t.Playing);

        /// <summary>Sets the volume every clip of this manager is scaled by.</summary>
        public void ChangeBaseVolume(float baseVolume)
        {
            this.baseVolume = baseVolume;
            foreach (var t in tracks) Apply(t);
        }

        /// <summary>File names of the clips playing or about to play (not those fading out to stop).</summary>
        public List<string> GetCurrentAudioNames()
        {
            var names = new List<string>();
            foreach (var t in tracks)
                if (t.Current) names.Add(t.name);
            return names;
        }

        void Update()
        {
            foreach (var t in tracks.ToArray()) Tick(t);
        }

        void Tick(Track t)
        {
            if (!tracks.Contains(t)) return;
            if (t.waiting)
            {
                if (Time.time + 1e-4f < t.startAt) return;
                t.waiting = false;
                t.fadeStart = Time.time;
                t.source.Play();
            }
            if (t.fading)
            {
                float k = t.fadeDuration <= 0f ? 1f : Mathf.Clamp01((Time.time - t.fadeStart + 1e-4f) / t.fadeDuration);
                t.fade = t.fadeFrom + (t.fadeTo - t.fadeFrom) * k;
                if (k >= 1f)
                {
                    t.fading = false;
                    if (t.stopAfterFade)
                    {
                        End(t);
                        return;
                    }
                }
            }
            if (!t.fading && t.fadeDone != null)
            {
                var done = t.fadeDone;
                t.fadeDone = null;
                done();
            }
            if (!t.source.isPlaying) End(t);
            else Apply(t);
        }

        void Apply(Track t) => t.source.volume = baseVolume * t.volumeRate * t.fade;

        void End(Track t)
        {
            if (!tracks.Remove(t)) return;
            t.source.Stop();
            t.callback?.Invoke();
        }
    }

    public class BGMManager : AudioManager<BGMManager>
    {
        /// <summary>Plays a BGM (looped by default); a track already playing is not started again unless allowsDuplicate.</summary>
        public void Play(string audioPath, float volumeRate = 1, float delay = 0, float pitch = 1, bool isLoop = true, bool allowsDuplicate = false) =>
            PlayTrack(audioPath, volumeRate, delay, pitch, isLoop, null, allowsDuplicate);
    }

    public class SEManager : AudioManager<SEManager>
    {
        /// <summary>Plays a sound effect; callback is called when it ends.</summary>
        public void Play(string audioPath, float volumeRate = 1, float delay = 0, float pitch = 1, bool isLoop = false, Action callback = null) =>
            PlayTrack(audioPath, volumeRate, delay, pitch, isLoop, callback, true);
    }

    public class VOICEManager : AudioManager<VOICEManager>
    {
        /// <summary>Plays a voice clip; a clip already playing is not started again unless allowsDuplicate.</summary>
        public void Play(string audioPath, float volumeRate = 1, float delay = 0, float pitch = 1, bool isLoop = false, bool allowsDuplicate = false) =>
            PlayTrack(audioPath, volumeRate, delay, pitch, isLoop, null, allowsDuplicate);
    }

    /// <summary>Fades BGMManager's music in, or out and then the next track in.</summary>
    public static class BGMSwitcher
    {
        /// <summary>Plays the track after the delay, fading it in from silence; callback when the fade-in is done.</summary>
        public static void FadeIn(string audioPath, float fadeInDuration = 1, float volumeRate = 1, float delay = 0, float pitch = 1,
            bool isLoop = true, Action callback = null) =>
            BGMManager.Instance.PlayTrack(audioPath, volumeRate, delay, pitch, isLoop, null, false, fadeInDuration, callback);

        /// <summary>Fades out what plays, then fades the track in; callback when the fade-in is done.</summary>
        public static void FadeOutAndFadeIn(string audioPath, float fadeOutDuration = 1, float fadeInDuration = 1, float volumeRate = 1,
            float delay = 0, float pitch = 1, bool isLoop = true, Action callback = null)
        {
            var bgm = BGMManager.Instance;
            float wait = bgm.IsPlaying() ? fadeOutDuration : 0f;
            bgm.FadeOut(fadeOutDuration);
            bgm.PlayTrack(audioPath, volumeRate, wait + delay, pitch, isLoop, null, false, fadeInDuration, callback);
        }
    }
}
