// Stand-in for the game engine's animation, sound, camera, legacy GUI elements and immediate-mode
// GUI. Nothing is drawn or heard: clips and sounds only keep their time, as the scripts read it.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
    /// <summary>
    /// Clips move on only when the host calls Advance, which sends each event's function to the
    /// game object as their time passes, and GUILayout buttons report true only for a text the host
    /// gave to Press, during the next frame's pass.
    /// </summary>
    public enum WrapMode { Once = 1, Loop = 2 }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode = WrapMode.Once;
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public void AddEvent(AnimationEvent e) => events.Add(e);
    }

    public class AnimationState
    {
        internal AnimationClip clip;
        internal bool playing;
        public float time;
        public float speed = 1;
        public float length => clip.length;
    }

    public class Animation : Behaviour
    {
        internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;

        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;

        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            states[newName] = new AnimationState { clip = clip };
            if (this.clip == null) this.clip = clip;
        }

        public bool Play() => clip != null && Play(clip.name);

        /// <summary>Starts the clip unless it already plays, and stops the others.</summary>
        public bool Play(string name)
        {
            AnimationState state = this[name];
            if (state == null)
            {
                Debug.LogError($"The animation state {name} could not be played because it couldn't be found!");
                return false;
            }
            foreach (AnimationState other in states.Values) if (other != state) Stop(other);
            state.playing = true;
            return true;
        }

        /// <summary>
        /// Switches clips at once and ignores fadeLength, unlike Unity, which blends the clips over
        /// that time.
        /// </summary>
        public void CrossFade(string name) => Play(name);
        public void CrossFade(string name, float fadeLength) => Play(name);
        public bool IsPlaying(string name) => this[name]?.playing == true;

        static void Stop(AnimationState s) { if (s.playing) { s.playing = false; s.time = 0; } }

        internal override Object CloneFor(GameObject owner)
        {
            var copy = (Animation)base.CloneFor(owner);
            copy.states = states.ToDictionary(p => p.Key, p => new AnimationState { clip = p.Value.clip, speed = p.Value.speed });
            return copy;
        }

        /// <summary>Runs the playing clips on by dt x speed, calling the events their time passes.</summary>
        internal void Advance(float dt)
        {
            foreach (AnimationState s in states.Values.ToArray())
            {
                if (!s.playing) continue;
                float from = s.time, to = from + dt * s.speed, length = s.clip.length;
                bool loop = s.clip.wrapMode == WrapMode.Loop && length > 0;
                bool ended = !loop && (s.speed >= 0 ? to >= length : to <= 0);
                if (ended) to = s.speed >= 0 ? length : 0;
                else if (loop && (to >= length || to < 0))
                {
                    Fire(s, from, s.speed >= 0 ? length : 0);
                    from = s.speed >= 0 ? 0 : length;
                    to = ((to % length) + length) % length;
                }
                s.time = to;
                Fire(s, from, to);
                if (ended) Stop(s);
            }
        }

        void Fire(AnimationState s, float from, float to)
        {
            foreach (AnimationEvent e in s.clip.events.ToArray())
                if (s.playing && (from < to ? e.time > from && e.time <= to : e.time < from && e.time >= to))
                    gameObject.SendMessage(e.functionName);
        }
    }

    public class AudioClip : Object
    {
        public float length;
        public AudioClip(string name, float length) { objectName = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        internal float startsAt, playingUntil;
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;

        /// <summary>The last clip played as a one-shot, for the host to show.</summary>
        public AudioClip lastOneShot { get; private set; }

        public bool isPlaying => Time.realtimeSinceStartup < playingUntil;
        public void Play() => PlayDelayed(0);
        // Playing from the call on, the delay included, as the engine reports it.
        public void PlayDelayed(float delay)
        {
            startsAt = Time.realtimeSinceStartup + delay;
            playingUntil = clip == null ? 0 : startsAt + clip.length;
        }
        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
        public void Stop() => playingUntil = 0;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class ParticleSystem : Component
    {
        float playingUntil;
        public bool isPlaying => Time.time < playingUntil;
        /// <summary>
        /// isPlaying stays true for a fixed half second of game time here, unlike Unity, where it
        /// follows the system's duration and its live particles.
        /// </summary>
        public void Play() => playingUntil = Time.time + 0.5f;
    }

    public class Texture : Object { }
    public class Sprite : Object { }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        internal override Object CloneFor(GameObject owner)
        {
            var copy = (Renderer)base.CloneFor(owner);
            copy.material = new Material { mainTexture = material.mainTexture };
            return copy;
        }
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Vector2 pixelOffset;
        public int fontSize;
    }

    /// <summary>Draws nothing.</summary>
    public static class GUI
    {
        public static Color color;
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// Empty here, unlike Unity, which rotates GUI.matrix so that later GUI drawing turns about
        /// the pivot.
        /// </summary>
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
    }

    /// <summary>The event OnGUI runs for: the stand-in's one GUI pass a frame is the repaint.</summary>
    public class Event
    {
        public static Event current = new Event();
        public EventType type = EventType.Repaint;
    }

    public enum EventType { Repaint }

    /// <summary>Buttons are pressed by the host; labels and buttons drawn are kept for it to show.</summary>
    public static class GUILayout
    {
        static string pressed, pressing;
        static readonly List<string> shown = new List<string>(), drawing = new List<string>();

        /// <summary>The texts drawn by the last frame's OnGUI: labels, and buttons as [text].</summary>
        public static IReadOnlyList<string> Shown => shown;

        /// <summary>The host presses the button with this text on the next frame.</summary>
        public static void Press(string text) { pressed = text; }

        public static bool Button(string text)
        {
            drawing.Add("[" + text + "]");
            return pressing == text;
        }

        public static void Label(string text) => drawing.Add(text);

        internal static void Begin() { drawing.Clear(); pressing = pressed; pressed = null; }
        internal static void End() { shown.Clear(); shown.AddRange(drawing); pressing = null; }
        internal static void Reset() { pressed = pressing = null; shown.Clear(); drawing.Clear(); }
    }
}
