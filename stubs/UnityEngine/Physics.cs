// Stand-in for Unity's 2D physics and camera: box colliders, a Rigidbody2D that moves by its
// velocity (no gravity), Physics2D.Raycast as a point test, and a camera whose screen and world
// points map one to one. Unity is the host and is not rebuilt.
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        bool Contains(Vector2 point) =>
            System.Math.Abs(point.x - transform.position.x) <= size.x / 2 && System.Math.Abs(point.y - transform.position.y) <= size.y / 2;

        /// <summary>Whether this box, swept from from to where it is now, overlaps other.</summary>
        internal bool Overlaps(BoxCollider2D other, Vector3 from)
        {
            var to = transform.position;
            var o = other.transform.position;
            return System.Math.Min(from.x, to.x) - size.x / 2 < o.x + other.size.x / 2 && System.Math.Max(from.x, to.x) + size.x / 2 > o.x - other.size.x / 2
                && System.Math.Min(from.y, to.y) - size.y / 2 < o.y + other.size.y / 2 && System.Math.Max(from.y, to.y) + size.y / 2 > o.y - other.size.y / 2;
        }

        internal static BoxCollider2D At(Vector2 point) => Engine.Live<BoxCollider2D>().FirstOrDefault(b => b.Contains(point));
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics2D
    {
        /// <summary>With a zero direction, as the game calls it: the first box that holds origin.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D { collider = BoxCollider2D.At(origin) };
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.scene.FirstOrDefault(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
    }
}
