// Stand-in for the Unity engine: Animation, AudioSource, ParticleSystem, Light, Renderer, Camera,
// box colliders and the asset types the scripts handle (AudioClip, Material, Texture2D).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
        ClampForever = 8
    }

    public sealed class AnimationState
    {
        public string name;
        public float length;
        public float time;
        public float speed = 1;
        public WrapMode wrapMode;
        internal bool playing;

        public static implicit operator bool(AnimationState s)
        {
            return s != null;
        }
    }

    public sealed class Animation : Behaviour
    {
        private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>
        /// Null when the clip is missing.
        /// </summary>
        public AnimationState this[string clip]
        {
            get { return states.TryGetValue(clip, out AnimationState s) ? s : null; }
        }

        public bool isPlaying
        {
            get { return states.Values.Any(s => s.playing); }
        }

        public bool IsPlaying(string clip)
        {
            return states.TryGetValue(clip, out AnimationState s) && s.playing;
        }

        public void AddClip(string clip, float length)
        {
            states[clip] = new AnimationState { name = clip, length = length };
        }

        /// <summary>
        /// Stops the other clips and starts this one from its beginning.
        /// </summary>
        public bool Play(string clip)
        {
            if (!states.TryGetValue(clip, out AnimationState s))
            {
                return false;
            }
            foreach (AnimationState other in states.Values)
            {
                other.playing = false;
            }
            s.time = 0;
            s.playing = true;
            return true;
        }

        public void CrossFade(string clip)
        {
            Play(clip);
        }

        /// <summary>
        /// A Once (or Default) clip stops at its end, Loop wraps, ClampForever holds the last frame.
        /// </summary>
        internal void Advance(float deltaTime)
        {
            foreach (AnimationState s in states.Values.Where(s => s.playing))
            {
                s.time += deltaTime * s.speed;
                if (s.time < s.length)
                {
                    continue;
                }
                if (s.wrapMode == WrapMode.Loop)
                {
                    s.time %= s.length;
                }
                else if (s.wrapMode == WrapMode.ClampForever)
                {
                    s.time = s.length;
                }
                else
                {
                    s.playing = false;
                    s.time = 0;
                }
            }
        }

        internal override void CopyFrom(Component source)
        {
            enabled = ((Animation)source).enabled;
            foreach (AnimationState s in ((Animation)source).states.Values)
            {
                AddClip(s.name, s.length);
            }
        }
    }

    public class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Reports the clip that starts; it plays until stopped.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Engine.Report("sound: " + clip.name);
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        /// <summary>
        /// Nothing is drawn, so there are no particles to remove.
        /// </summary>
        public void Clear()
        {
        }
    }

    public enum LightShadows
    {
        None = 0,
        Hard = 1,
        Soft = 2
    }

    public sealed class Light : Behaviour
    {
        public LightShadows shadows = LightShadows.Hard;
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public Material material;
        public bool enabled = true;
    }

    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// The first enabled camera on an active object in the scene.
        /// </summary>
        public static Camera main
        {
            get { return Engine.Active<Camera>().FirstOrDefault(c => c.enabled); }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// An axis-aligned box around the object's position; rotation is not applied.
    /// </summary>
    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 a = transform.position + center;
            Vector3 b = other.transform.position + other.center;
            return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
                && System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
                && System.Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
        }
    }

    public class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
