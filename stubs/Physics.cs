// Stand-in for Unity's physics, plain: a body keeps a velocity that forces change (mass 1) and moves by
// it after each frame unless frozen; no gravity, no collisions. The host sends the trigger messages.
using System;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }

        public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }
    }

    public class Collider : Component { }
}
