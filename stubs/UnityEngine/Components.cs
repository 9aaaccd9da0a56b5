// Stand-in for the Unity engine's built-in components (Camera, Animator, AudioSource,
// ParticleSystem, Renderer) and its physics, reduced to axis-aligned boxes: CharacterController.Move
// moves and grounds on solid boxes or y = 0, OnTriggerEnter fires when a controller's box meets a
// trigger box, and Raycast, Linecast, OverlapSphere and CheckSphere test boxes by layer mask.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Scene.ActiveObjects())
                    if (go.tag == "MainCamera")
                    {
                        Camera c = go.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }

        /// <summary>A plain perspective from the camera's position looking along +z.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 cam = transform.position;
            // Unity would apply the camera's rotation, field of view and pixel scale, but here the
            // view always looks along +z with a fixed scale of 600 and depth floored at 0.1. For
            // example, a point 1 right of the camera and 6 ahead lands at x = 360 + 1/6 × 600 =
            // 460.
            float dz = Math.Max(0.1f, p.z - cam.z);
            return new Vector3(Screen.width / 2f + (p.x - cam.x) / dz * 600, Screen.height / 2f + (p.y - cam.y) / dz * 600, dz);
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Both do nothing here, while Unity's Animator would switch state.
        /// </summary>
        public void Play(string stateName) { }
        public void SetTrigger(string triggerName) { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;

        /// <summary>
        /// These four play or stop nothing, unlike Unity's AudioSource.
        /// </summary>
        public void Play() { }
        public void PlayDelayed(float delay) { }
        public void PlayOneShot(AudioClip oneShot) { }
        public void Stop() { }
    }

    public class ParticleSystem : Component
    {
        public float duration = 1;

        /// <summary>
        /// Empty, unlike Unity's ParticleSystem, which emits particles.
        /// </summary>
        public void Play() { }
        public void Play(bool withChildren) { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material { name = "Default-Material" };
        Material instance;

        public Material material
        {
            get { return instance ?? (instance = new Material(sharedMaterial)); }
            set { instance = value; }
        }

        internal override void OnCloned() { instance = null; }
    }

    public class Collider : Component
    {
        internal static readonly List<Collider> all = new List<Collider>();
        public bool enabled = true;
        public bool isTrigger;

        public Collider() { all.Add(this); }

        internal override void OnCloned() { all.Add(this); }

        internal bool Live { get { return enabled && !destroyed && go != null && go.activeInHierarchy; } }

        /// <summary>The world box: min and max corners.</summary>
        internal virtual (Vector3 min, Vector3 max) Bounds() { Vector3 p = transform.position; return (p, p); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override (Vector3 min, Vector3 max) Bounds()
        {
            Vector3 c = transform.position + center;
            return (c - size / 2, c + size / 2);
        }
    }

    [Flags]
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class ControllerColliderHit
    {
        public Collider collider;
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2;
        public Vector3 center;
        public bool isGrounded { get; private set; }

        internal override (Vector3 min, Vector3 max) Bounds()
        {
            Vector3 c = transform.position + center;
            Vector3 half = new Vector3(radius, height / 2, radius);
            return (c - half, c + half);
        }

        /// <summary>
        /// Walls and ceilings never block or slide the controller here. The whole motion is applied
        /// and only the drop onto a box top or y = 0 is checked, so only Below or None comes back.
        /// Unity sweeps the capsule against every collider and can also report Sides and Above.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            var (oldMin, oldMax) = Bounds();
            Vector3 pos = transform.position + motion;
            float bottomOffset = center.y - height / 2;
            float ground = 0;
            foreach (Collider c in all.ToArray())
            {
                if (c == this || c.isTrigger || !c.Live || !(c is BoxCollider)) continue;
                var (min, max) = c.Bounds();
                bool under = pos.x + radius > min.x && pos.x - radius < max.x && pos.z + radius > min.z && pos.z - radius < max.z;
                if (under && max.y <= oldMin.y + 0.05f) ground = Math.Max(ground, max.y);
            }
            isGrounded = false;
            if (motion.y <= 0 && pos.y + bottomOffset <= ground + 0.001f)
            {
                pos.y = ground - bottomOffset;
                isGrounded = true;
            }
            transform.position = pos;
            return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static IEnumerable<Collider> Live(int layerMask)
        {
            Collider.all.RemoveAll(c => c.destroyed);
            return Collider.all.ToArray().Where(c => c.Live && ((1 << c.gameObject.layer) & layerMask) != 0);
        }

        static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b)
        {
            return a.min.x < b.max.x && a.max.x > b.min.x && a.min.y < b.max.y && a.max.y > b.min.y && a.min.z < b.max.z && a.max.z > b.min.z;
        }

        /// <summary>Distance along the ray to the box, or -1; a ray that starts inside the box or on its face misses it.</summary>
        static float Hit(Vector3 o, Vector3 d, (Vector3 min, Vector3 max) b)
        {
            float tmin = 0, tmax = float.MaxValue;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { b.min.x, b.min.y, b.min.z }, maxs = { b.max.x, b.max.y, b.max.z };
            bool inside = true;
            for (int i = 0; i < 3; i++)
            {
                if (os[i] < mins[i] || os[i] > maxs[i]) inside = false;
                if (Math.Abs(ds[i]) < 1e-8)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) return -1;
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            if (inside || tmin > tmax) return -1;
            return tmin;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            foreach (Collider c in Live(layerMask))
            {
                float t = Hit(origin, d, c.Bounds());
                if (t < 0 || t > maxDistance || t >= best) continue;
                best = t;
                hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t };
            }
            return hitInfo.collider != null;
        }

        public static bool Linecast(Vector3 start, Vector3 end)
        {
            return Raycast(start, end - start, out RaycastHit _, (end - start).magnitude);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Live(DefaultRaycastLayers).Where(c => SphereTouches(position, radius, c.Bounds())).ToArray();
        }

        public static bool CheckSphere(Vector3 position, float radius)
        {
            return Live(DefaultRaycastLayers).Any(c => SphereTouches(position, radius, c.Bounds()));
        }

        static bool SphereTouches(Vector3 p, float r, (Vector3 min, Vector3 max) b)
        {
            Vector3 q = new Vector3(Mathf.Clamp(p.x, b.min.x, b.max.x), Mathf.Clamp(p.y, b.min.y, b.max.y), Mathf.Clamp(p.z, b.min.z, b.max.z));
            return (q - p).magnitude <= r;
        }

        /// <summary>OnTriggerEnter, once per meeting, to both the controller's and the trigger's scripts.</summary>
        internal static void Step()
        {
            Collider[] live = Live(~0).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            foreach (Collider cc in live)
            {
                if (!(cc is CharacterController)) continue;
                foreach (Collider tr in live)
                {
                    if (tr == cc || !tr.isTrigger || !Overlap(cc.Bounds(), tr.Bounds())) continue;
                    now.Add((cc, tr));
                    if (touching.Contains((cc, tr))) continue;
                    // Only OnTriggerEnter is sent, and only when a CharacterController meets a
                    // trigger; Unity also sends OnTriggerStay and OnTriggerExit and counts
                    // Rigidbody colliders.
                    Send(cc.gameObject, tr);
                    if (tr.Live) Send(tr.gameObject, cc);
                }
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Send(GameObject target, Collider other)
        {
            foreach (Component c in target.components.ToArray())
                if (c is MonoBehaviour mb && mb.isActiveAndEnabled) Scene.CallMessage(mb, "OnTriggerEnter", other);
        }
    }
}
