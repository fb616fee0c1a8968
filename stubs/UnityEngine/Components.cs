// Stand-in for the Unity engine: the built-in components the game uses (camera, canvas, animator,
// audio source, renderer, particles) and plain 2D physics: Rigidbody2D turns forces into velocity
// and position each fixed step, with no gravity and no contacts; collision messages come from the host.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>An orthographic camera ten units tall, centred on its position.</summary>
    public sealed class Camera : Behaviour
    {
        const float WorldHeight = 10f;

        /// <summary>
        /// Returns the first enabled camera in the scene whatever its tag, where Unity returns the
        /// first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (Object o in Engine.FindAll(typeof(Camera)))
                    if (((Camera)o).enabled) return (Camera)o;
                return null;
            }
        }

        public RenderTexture targetTexture { get; set; }

        /// <summary>
        /// Does nothing in this stub; in Unity it draws the camera's view, into targetTexture when
        /// one is set.
        /// </summary>
        public void Render() { }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 v = ScreenToViewportPoint(position), p = transform.position;
            float worldWidth = WorldHeight * Screen.width / Screen.height;
            return new Vector3(p.x + (v.x - 0.5f) * worldWidth, p.y + (v.y - 0.5f) * WorldHeight, p.z + position.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            float worldWidth = WorldHeight * Screen.width / Screen.height;
            return new Vector3((position.x - p.x) / worldWidth + 0.5f, (position.y - p.y) / WorldHeight + 0.5f, position.z - p.z);
        }
    }

    public sealed class Canvas : Behaviour { }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;

        public float alpha { get { return m_Alpha; } set { m_Alpha = value; } }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Ignores the state name in this stub, while Unity's Animator switches to that state.
        /// </summary>
        public void Play(string stateName) { }
    }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] bool m_Loop;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }

        public bool loop { get { return m_Loop; } set { m_Loop = value; } }

        public bool isPlaying { get; private set; }

        /// <summary>
        /// No sound plays, and isPlaying stays true once set, where Unity clears it when a
        /// non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
    }

    public class Renderer : Component { }

    public sealed class ParticleSystem : Component
    {
        public void Play() { }
    }

    public sealed class Rigidbody2D : Component
    {
        [SerializeField] bool m_IsKinematic;
        [SerializeField] bool m_FreezeRotation;
        [SerializeField] float m_Mass = 1f;

        public Vector2 velocity { get; set; }

        public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }

        public bool freezeRotation { get { return m_FreezeRotation; } set { m_FreezeRotation = value; } }

        /// <summary>
        /// Changes velocity at once by force / mass × fixedDeltaTime, so force (50, 0) on mass 1 at
        /// a step of 0.02 adds 1 to x; Unity gathers forces and applies them in the next physics
        /// step.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            if (isKinematic) return;
            Vector2 v = velocity;
            velocity = new Vector2(v.x + force.x / m_Mass * Time.fixedDeltaTime, v.y + force.y / m_Mass * Time.fixedDeltaTime);
        }
    }

    public class Collider2D : Behaviour { }

    public sealed class BoxCollider2D : Collider2D
    {
        [SerializeField] Vector2 m_Size = new Vector2(1f, 1f);

        public Vector2 size { get { return m_Size; } set { m_Size = value; } }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        [SerializeField] float m_Radius = 0.5f;

        public float radius { get { return m_Radius; } set { m_Radius = value; } }
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other)
        {
            gameObject = other;
            collider = other.GetComponent<Collider2D>();
        }

        public GameObject gameObject { get; private set; }

        public Collider2D collider { get; private set; }
    }

    public static class Physics2D
    {
        const int AllLayers = -1;

        /// <summary>Moves every awake, non-kinematic body by its velocity for one fixed step.</summary>
        internal static void Simulate()
        {
            foreach (Rigidbody2D body in Engine.bodies.ToArray())
            {
                if (body.destroyed || body.go.template || !body.awoken || body.isKinematic || !body.go.activeInHierarchy) continue;
                Vector2 v = body.velocity;
                if (v.x == 0f && v.y == 0f) continue;
                Transform t = body.transform;
                t.position = t.position + new Vector3(v.x, v.y, 0f) * Time.fixedDeltaTime;
            }
        }

        static IEnumerable<Collider2D> Colliders(int layerMask)
        {
            foreach (Object o in Engine.FindAll(typeof(Collider2D)))
            {
                var c = (Collider2D)o;
                if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0) yield return c;
            }
        }

        /// <summary>The enabled colliders whose object's position lies within the radius.</summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) { return OverlapCircleAll(point, radius, AllLayers); }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            var hits = new List<Collider2D>();
            foreach (Collider2D c in Colliders(layerMask))
            {
                Vector3 p = c.transform.position;
                float dx = p.x - point.x, dy = p.y - point.y;
                if (dx * dx + dy * dy <= radius * radius) hits.Add(c);
            }
            return hits.ToArray();
        }

        /// <summary>The first enabled collider whose box or circle, centred on its object, holds the point.</summary>
        public static Collider2D OverlapPoint(Vector2 point, int layerMask)
        {
            foreach (Collider2D c in Colliders(layerMask))
            {
                Vector3 p = c.transform.position;
                float dx = point.x - p.x, dy = point.y - p.y;
                var box = c as BoxCollider2D;
                var circle = c as CircleCollider2D;
                if (box != null && System.Math.Abs(dx) <= box.size.x / 2 && System.Math.Abs(dy) <= box.size.y / 2) return c;
                if (circle != null && dx * dx + dy * dy <= circle.radius * circle.radius) return c;
            }
            return null;
        }
    }
}
