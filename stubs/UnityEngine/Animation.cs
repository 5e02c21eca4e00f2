// Stand-in for Unity's Animation, AnimationState, AnimationClip, Animator, audio and ParticleSystem: nothing is shown or heard; play state and clocks are kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
        public float frameRate { get; set; } = 30f;
    }

    // Time runs from the moment of Play at the state's speed, read lazily from Time.time.
    public class AnimationState
    {
        float m_time0, m_start, m_speed = 1f;
        bool m_enabled;
        internal AnimationState(string name, AnimationClip clip) { this.name = name; this.clip = clip; }
        public string name { get; set; }
        public AnimationClip clip { get; private set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public float weight { get; set; } = 1f;
        public int layer { get; set; }
        public bool enabled { get { return m_enabled; } set { if (value != m_enabled) { m_time0 = time; m_start = Time.time; m_enabled = value; } } }
        public float time
        {
            get { return m_enabled ? m_time0 + (Time.time - m_start) * m_speed : m_time0; }
            set { m_time0 = value; m_start = Time.time; }
        }
        public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
        public float speed { get { return m_speed; } set { m_time0 = time; m_start = Time.time; m_speed = value; } }
        internal bool Running
        {
            get
            {
                if (!m_enabled) return false;
                float t = time;
                return m_speed >= 0f ? t < length : t > 0f;
            }
        }
        internal void Start() { m_enabled = true; m_time0 = 0f; m_start = Time.time; }
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_states = new List<AnimationState>();
        readonly Queue<string> m_queued = new Queue<string>();
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public bool animatePhysics { get; set; }

        AnimationState Find(string name)
        {
            foreach (var s in m_states) if (s.name == name) return s;
            return null;
        }
        // Unknown names get an empty state, so callers of missing clips keep working.
        public AnimationState this[string name]
        {
            // Unity returns null for a name that has no clip. This stub instead adds a clipless
            // state of length 0 and keeps it, and that state never counts as running.
            get
            {
                var s = Find(name);
                if (s == null) { s = new AnimationState(name, null); m_states.Add(s); }
                return s;
            }
        }
        public void AddClip(AnimationClip clip, string newName)
        {
            var s = Find(newName);
            if (s != null) m_states.Remove(s);
            m_states.Add(new AnimationState(newName, clip));
            if (this.clip == null) this.clip = clip;
        }
        public void RemoveClip(string clipName) { m_states.RemoveAll(s => s.name == clipName); }
        public AnimationClip GetClip(string name) { return Find(name)?.clip; }
        public int GetClipCount() { return m_states.Count; }

        public bool isPlaying { get { Pump(); foreach (var s in m_states) if (s.Running) return true; return false; } }
        public bool IsPlaying(string name) { Pump(); var s = Find(name); return s != null && s.Running; }
        public bool Play() { return clip != null ? Play(clip.name) : (m_states.Count > 0 && Play(m_states[0].name)); }
        public bool Play(string animation)
        {
            m_queued.Clear();
            foreach (var s in m_states) s.enabled = false;
            var st = this[animation];
            st.Start();
            // A clip's events call the object's scripts as the clip plays (like SendMessage).
            if (s_events.TryGetValue(animation, out var events))
                foreach (var e in events)
                    foreach (var mb in gameObject.GetComponents<MonoBehaviour>())
                        if (EngineLoop.FindMethod(mb.GetType(), e.Item1, false) != null) EngineLoop.AddInvoke(mb, e.Item1, e.Item2 / Math.Max(st.speed, 0.01f), -1f);
            // Always true, even for a name with no clip, where Unity's Play returns false.
            return true;
        }

        // Events of missing clips (clip time in seconds), as their files would hold them: the drop ship lands, then
        // leaves (Dropship's receivers). The times are a guess: the clip is missing art.
        static readonly Dictionary<string, (string, float)[]> s_events = new Dictionary<string, (string, float)[]>
        {
            ["drop_ship"] = new[] { ("ship_arrived", 1f), ("animation_end", 2f) },
        };
        public void CrossFade(string animation) { Play(animation); }
        /// <summary>
        /// Neither overload fades. The fade length is ignored and the clip starts at once, where
        /// Unity blends over fadeLength seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public AnimationState CrossFadeQueued(string animation) { return CrossFadeQueued(animation, 0.3f); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength)
        {
            var st = this[animation];
            // The fade length is ignored. A queued name waits in m_queued, and Pump starts it only
            // when isPlaying or IsPlaying is next read after the running state ends.
            if (isPlaying) m_queued.Enqueue(animation); else Play(animation);
            return st;
        }
        public AnimationState PlayQueued(string animation) { return CrossFadeQueued(animation, 0f); }
        void Pump()
        {
            while (m_queued.Count > 0)
            {
                bool running = false;
                foreach (var s in m_states) if (s.Running) { running = true; break; }
                if (running) return;
                var next = m_queued.Dequeue();
                foreach (var s in m_states) s.enabled = false;
                this[next].Start();
            }
        }
        public void Stop() { m_queued.Clear(); foreach (var s in m_states) { s.enabled = false; s.time = 0f; } }
        public void Stop(string name) { var s = Find(name); if (s != null) { s.enabled = false; s.time = 0f; } }
        public void Rewind() { foreach (var s in m_states) s.time = 0f; }
        /// <summary>
        /// Empty: Unity applies the current animation state to the object here.
        /// </summary>
        public void Sample() { }
        public IEnumerator GetEnumerator() { return m_states.ToArray().GetEnumerator(); }
    }

    public struct AnimatorStateInfo
    {
        public int nameHash { get; internal set; }
        public float normalizedTime { get; internal set; }
        public float length { get; internal set; }
        public bool IsName(string name) { return Animator.StringToHash(name) == nameHash; }
        /// <summary>
        /// Always false, where Unity compares the current state's tag.
        /// </summary>
        public bool IsTag(string tag) { return false; }
    }

    // No animator controller exists here: parameters are stored; the state stays the entry state.
    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> m_params = new Dictionary<int, object>();
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }

        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (var b in Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return (int)~crc;
        }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { nameHash = 0, normalizedTime = 0f, length = 0f }; }
        public bool IsInTransition(int layerIndex) { return false; }
        T Get<T>(int id) { return m_params.TryGetValue(id, out var v) && v is T t ? t : default(T); }
        public void SetBool(string name, bool value) { m_params[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { m_params[id] = value; }
        public bool GetBool(string name) { return Get<bool>(StringToHash(name)); }
        public bool GetBool(int id) { return Get<bool>(id); }
        public void SetFloat(string name, float value) { m_params[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { m_params[id] = value; }
        public float GetFloat(string name) { return Get<float>(StringToHash(name)); }
        public float GetFloat(int id) { return Get<float>(id); }
        public void SetInteger(string name, int value) { m_params[StringToHash(name)] = value; }
        public int GetInteger(string name) { return Get<int>(StringToHash(name)); }
        /// <summary>
        /// The trigger stays set until ResetTrigger, since no transition here consumes it as
        /// Unity's transitions do.
        /// </summary>
        public void SetTrigger(string name) { m_params[StringToHash(name)] = true; }
        public void ResetTrigger(string name) { m_params.Remove(StringToHash(name)); }
        /// <summary>
        /// Does nothing, unlike Unity, which switches to the named state.
        /// </summary>
        public void Play(string stateName) { }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
        public int samples { get; set; }
        public int channels { get; set; } = 1;
        public int frequency { get; set; } = 44100;
    }

    public class AudioSource : Behaviour
    {
        float m_startedAt = -1f;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float time { get { return m_startedAt < 0f ? 0f : (Time.time - m_startedAt) * pitch; } set { m_startedAt = Time.time - value; } }
        public bool isPlaying
        {
            get { return m_startedAt >= 0f && clip != null && (loop || time < clip.length); }
        }
        public void Play() { m_startedAt = Time.time; }
        /// <summary>
        /// The delay is ignored and playback starts at once.
        /// </summary>
        public void Play(ulong delay) { m_startedAt = Time.time; }
        public void Stop() { m_startedAt = -1f; }
        /// <summary>
        /// Unity keeps the position so UnPause can resume; this clears it exactly like Stop.
        /// </summary>
        public void Pause() { m_startedAt = -1f; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    // Plays for duration + startLifetime unless looping; emission is only counted.
    public class ParticleSystem : Component
    {
        float m_playStart;
        bool m_playing, m_paused;
        int m_emitted;
        public ParticleSystem() { m_playing = true; m_playStart = Time.time; }
        public bool playOnAwake { get; set; } = true;
        public bool loop { get; set; } = true;
        public float duration { get; set; } = 5f;
        public float startLifetime { get; set; } = 5f;
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public float emissionRate { get; set; } = 10f;
        public bool enableEmission { get; set; } = true;
        public float playbackSpeed { get; set; } = 1f;
        public float time { get { return m_playing ? (Time.time - m_playStart) * playbackSpeed : 0f; } set { m_playStart = Time.time - value; } }
        public bool isPlaying { get { return m_playing && !m_paused && (loop || time < duration + startLifetime); } }
        public bool isStopped { get { return !m_playing; } }
        public bool isPaused { get { return m_paused; } }
        public int particleCount { get { return isPlaying ? m_emitted : 0; } }
        IEnumerable<ParticleSystem> Tree(bool withChildren)
        {
            if (!withChildren) return new[] { this };
            return gameObject.GetComponentsInChildren<ParticleSystem>(true);
        }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (var p in Tree(withChildren)) { if (!p.m_playing || !p.isPlaying) p.m_playStart = Time.time; p.m_playing = true; p.m_paused = false; } }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { foreach (var p in Tree(withChildren)) p.m_playing = false; }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { foreach (var p in Tree(withChildren)) p.m_paused = true; }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { foreach (var p in Tree(withChildren)) p.m_emitted = 0; }
        public void Emit(int count) { m_emitted += Math.Max(0, count); }
        public bool IsAlive() { return isPlaying; }
        /// <summary>
        /// withChildren is ignored and only this system's own state is checked, where Unity also
        /// checks the children.
        /// </summary>
        public bool IsAlive(bool withChildren) { return isPlaying; }
    }
}
