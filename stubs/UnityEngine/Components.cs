// A stand-in for the Unity engine (the Unity 4 API that the scripts call), not Unity itself: its
// built-in components. Nothing is drawn or heard: a renderer, light, sound or animation only keeps
// the values that the scripts set and read; cameras cast rays and colliders are boxes.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float far = 1000;

        public static Camera current { get; private set; }

        public static Camera[] allCameras
        {
            get
            {
                var found = new List<Camera>();
                foreach (Object c in FindObjectsOfType(typeof(Camera))) if (((Camera)c).enabled) found.Add((Camera)c);
                return found.ToArray();
            }
        }

        public static void SetupCurrent(Camera cam) { current = cam; }

        float Height { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
        float Aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>
        /// The ray starts at the camera's position here, while Unity's ray starts on the camera's
        /// near clipping plane.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p)
        {
            var dir = new Vector3((2 * p.x / Screen.width - 1) * Height * Aspect, (2 * p.y / Screen.height - 1) * Height, 1);
            return new Ray(transform.position, transform.rotation * dir);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3((l.x / (l.z * Height * Aspect) + 1) * Screen.width / 2, (l.y / (l.z * Height) + 1) * Screen.height / 2, l.z);
        }
    }

    public class Material
    {
        public string name;
        public Color color = Color.white;
        readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            scales = new Dictionary<string, Vector2>(source.scales);
        }

        // For the host: a plain material under a name (Unity 4 reads shader source here).
        public Material(string name) { this.name = name; }

        public void SetTextureScale(string propertyName, Vector2 scale) { scales[propertyName] = scale; }

        public Vector2 GetTextureScale(string propertyName)
        {
            Vector2 s;
            return scales.TryGetValue(propertyName, out s) ? s : new Vector2(1, 1);
        }
    }

    public class Renderer : Behaviour
    {
        public Material sharedMaterial;
        bool ownMaterial;

        // Gives this renderer its own copy the first time it is read, as Unity does.
        public Material material
        {
            get
            {
                if (!ownMaterial) sharedMaterial = sharedMaterial == null ? new Material("Default") : new Material(sharedMaterial);
                ownMaterial = true;
                return sharedMaterial;
            }
            set { sharedMaterial = value; ownMaterial = false; }
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;

        /// <summary>
        /// isPlaying stays true once set, since nothing is heard; Unity clears it when the clip
        /// ends or is stopped.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class AudioListener : Behaviour { }

    public class AnimationState
    {
        public float speed = 1, time;
        public bool enabled;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
        string defaultClip;

        // A clip per name; the first one named is the default clip.
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                // An unknown name makes a new state here, while Unity gives null for a clip the
                // Animation does not have.
                if (!clips.TryGetValue(name, out s)) clips[name] = s = new AnimationState();
                if (defaultClip == null) defaultClip = name;
                return s;
            }
        }

        public bool isPlaying
        {
            get { foreach (AnimationState s in clips.Values) if (s.enabled) return true; return false; }
        }

        public bool IsPlaying(string name) { return this[name].enabled; }

        public bool Play() { return defaultClip != null && Play(defaultClip); }

        public bool Play(string name)
        {
            // Always gives true, because any name makes a state; Unity gives false when no clip
            // has that name.
            foreach (AnimationState s in clips.Values) s.enabled = false;
            this[name].enabled = true;
            return true;
        }

        public void Blend(string name) { this[name].enabled = true; }
    }

    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            // The velocity changes at once here, while Unity applies a force during its next
            // physics step.
            velocity = velocity + force / mass * (mode == ForceMode.Impulse ? 1 : Time.deltaTime);
        }
    }

    // A box of the transform's size (its scale), centred on it and kept level with the axes.
    public class Collider : Behaviour
    {
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent) if (t.rigidbody != null) return t.rigidbody;
                return null;
            }
        }

        internal Vector3 Min { get { return transform.position - Half; } }
        internal Vector3 Max { get { return transform.position + Half; } }

        Vector3 Half
        {
            get { Vector3 s = transform.lossyScale; return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) / 2; }
        }
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;

        // The other object's rigidbody's, or else its collider's, as in Unity.
        public GameObject gameObject
        {
            get { Rigidbody body = collider.attachedRigidbody; return body != null ? body.gameObject : collider.gameObject; }
        }
    }

    public static class Physics
    {
        // The nearest collider in front of the ray's origin.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Scene.Colliders())
            {
                float near = 0, far = float.MaxValue;
                Vector3 min = c.Min, max = c.Max;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float o = Axis(ray.origin, i), d = Axis(ray.direction, i), lo = Axis(min, i), hi = Axis(max, i);
                    if (Mathf.Abs(d) < 1e-7f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Mathf.Max(near, Mathf.Min(t1, t2));
                    far = Mathf.Min(far, Mathf.Max(t1, t2));
                    miss = near > far;
                }
                bool inside = near == 0 && !miss;
                if (!miss && !inside && near < hit.distance)
                    hit = new RaycastHit { collider = c, distance = near, point = ray.origin + ray.direction * near };
            }
            return hit.collider != null;
        }

        static float Axis(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

        internal static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
        }
    }
}
