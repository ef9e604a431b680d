// Stand-in for the Unity engine's 2D physics, camera and renderers: velocity, forces and trigger
// messages between box colliders, an orthographic camera, and visibility messages. No real
// physics engine and no drawing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        /// <summary>
        /// Velocity changes at once by force times the fixed step over mass, whereas Unity gathers
        /// forces and applies them in the next physics step; only Force mode exists here.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += force * Time.fixedDeltaTime / mass;
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        internal virtual Vector2 Size { get { return Vector2.one; } }

        /// <summary>
        /// Rotation is ignored, so a rotated collider overlaps and is hit by rays as an
        /// axis-aligned box, unlike Unity.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                Vector2 size = new Vector2(Size.x * Mathf.Abs(scale.x), Size.y * Mathf.Abs(scale.y));
                return new Bounds(transform.TransformPoint(offset), new Vector3(size.x, size.y, 0));
            }
        }

        internal bool Live { get { return enabled && !destroyed && Engine.Live(gameObject) && gameObject.activeInHierarchy; } }

        internal bool Overlaps(Collider2D other)
        {
            Bounds a = bounds, b = other.bounds;
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 Size { get { return size; } }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
    }

    public static class Physics2D
    {
        static readonly HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();

        /// <summary>
        /// Moves every body by its velocity, then sends OnTriggerEnter2D on the first step of an
        /// overlap, OnTriggerStay2D while it lasts and OnTriggerExit2D when it ends.
        /// </summary>
        internal static void Step()
        {
            // Bodies only move by their velocity, with no gravity or collision response, whereas a
            // dynamic Unity body falls under gravity by default.
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
                body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);

            List<Collider2D> colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<Tuple<Collider2D, Collider2D>>();
            // Any overlapping pair of enabled colliders on different objects gets trigger
            // messages, unlike Unity, which needs a trigger collider and a Rigidbody2D and sends
            // collision messages for solid contacts.
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].Overlaps(colliders[j]))
                        now.Add(Tuple.Create(colliders[i], colliders[j]));
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Message(pair, "OnTriggerExit2D");
            foreach (var pair in now) Message(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            touching.Clear();
            touching.UnionWith(now.Where(p => p.Item1.Live && p.Item2.Live));
        }

        static void Message(Tuple<Collider2D, Collider2D> pair, string message)
        {
            // Both sides must still be there, except for the exit of one that has gone.
            bool exit = message == "OnTriggerExit2D";
            if (pair.Item1.Live && (exit || pair.Item2.Live)) Engine.SendToObject(pair.Item1.gameObject, message, pair.Item2);
            if (pair.Item2.Live && (exit || pair.Item1.Live)) Engine.SendToObject(pair.Item2.gameObject, message, pair.Item1);
        }

        /// <summary>
        /// The nearest collider on the mask's layers whose box the ray enters.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D best = new RaycastHit2D { distance = distance };
            Vector2 dir = direction.normalized;
            foreach (Collider2D collider in Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                Bounds b = collider.bounds;
                float near = 0, far = distance;
                for (int axis = 0; axis < 2; axis++)
                {
                    float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? dir.x : dir.y;
                    float min = axis == 0 ? b.min.x : b.min.y, max = axis == 0 ? b.max.x : b.max.y;
                    if (Mathf.Abs(d) < 1e-6f) { if (o < min || o > max) near = far + 1; continue; }
                    float t1 = (min - o) / d, t2 = (max - o) / d;
                    near = Mathf.Max(near, Mathf.Min(t1, t2));
                    far = Mathf.Min(far, Mathf.Max(t1, t2));
                }
                if (near <= far && near < best.distance)
                    best = new RaycastHit2D { collider = collider, distance = near };
            }
            return best;
        }
    }

    /// <summary>
    /// An orthographic camera on a fixed 1280x720 screen.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
        }

        public Vector3 ViewportToWorldPoint(Vector3 point)
        {
            Vector3 at = transform.position;
            return new Vector3(at.x + (point.x - 0.5f) * 2 * orthographicSize * aspect, at.y + (point.y - 0.5f) * 2 * orthographicSize, at.z + point.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 point)
        {
            Vector3 at = transform.position;
            return new Vector3((point.x - at.x) / (2 * orthographicSize * aspect) + 0.5f, (point.y - at.y) / (2 * orthographicSize) + 0.5f, point.z - at.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            return ViewportToWorldPoint(new Vector3(point.x / Screen.width, point.y / Screen.height, point.z));
        }
    }

    public class Renderer : Behaviour
    {
        internal bool visible;
        public string sortingLayerName = "Default";
        public int sortingOrder;
        Material ownMaterial;

        public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } set { ownMaterial = value; } }

        /// <summary>
        /// One unit square times the object's scale, around its position.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Mathf.Abs(scale.x), Mathf.Abs(scale.y), 0));
            }
        }

        /// <summary>
        /// After each frame a renderer that comes into or leaves Camera.main's view tells its
        /// object; a new renderer starts unseen.
        /// </summary>
        internal static void CheckVisibility()
        {
            Camera camera = Camera.main;
            foreach (Renderer renderer in Object.FindObjectsOfType<Renderer>())
            {
                if (!renderer.enabled || renderer.destroyed || !renderer.gameObject.activeInHierarchy) continue;
                bool seen = camera != null && Seen(camera, renderer.bounds);
                if (seen == renderer.visible) continue;
                renderer.visible = seen;
                Engine.SendToObject(renderer.gameObject, seen ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }

        static bool Seen(Camera camera, Bounds b)
        {
            Vector3 min = camera.WorldToViewportPoint(b.min), max = camera.WorldToViewportPoint(b.max);
            return min.x <= 1 && max.x >= 0 && min.y <= 1 && max.y >= 0;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TrailRenderer : Renderer { }

    public class ParticleSystemRenderer : Renderer { }

    public class ParticleSystem : Component { }
}
