// Stand-in for UnityEngine (engine): 2D physics components; they keep their settings, no simulation runs.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }

    public sealed class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType { get; set; }
        public bool freezeRotation { get; set; }
        public float gravityScale { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useAutoMass { get; set; }
        /// <summary>
        /// This stub always returns the stored value, even while useAutoMass is true. Unity then
        /// computes mass from the attached colliders' area and density.
        /// </summary>
        public float mass { get; set; } = 1f;
        public float angularVelocity { get; set; }
        public Vector2 centerOfMass { get; set; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        /// <summary>Contacts of this collider; none, as nothing is simulated.</summary>
        public int GetContacts(ContactPoint2D[] contacts) { return 0; }
    }

    public sealed class PolygonCollider2D : Collider2D
    {
        readonly List<Vector2[]> paths = new List<Vector2[]> { new Vector2[0] };
        public int pathCount { get { return paths.Count; } set { while (paths.Count < value) paths.Add(new Vector2[0]); if (value < paths.Count) paths.RemoveRange(value, paths.Count - value); } }
        public void SetPath(int index, Vector2[] points) { if (index >= paths.Count) pathCount = index + 1; paths[index] = (Vector2[])points.Clone(); }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; internal set; }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public ContactPoint2D[] contacts { get; internal set; } = new ContactPoint2D[0];
    }
}
