// Stand-in for the Unity engine: Rigidbody, colliders and Collision (not Unity's code).
// Physics is not rebuilt: each fixed step a non-kinematic body moves by its velocity; gravity is not
// applied, nothing collides, and collision and trigger messages come from the host
// (EngineHost.Collide/Trigger).
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        [NonSerialized] Vector3 velocity_;
        bool isKinematic_;

        public Vector3 velocity { get { return velocity_; } set { velocity_ = value; } }
        public bool isKinematic { get { return isKinematic_; } set { isKinematic_ = value; } }

        internal override void EngineFixedUpdate(float fixedDeltaTime)
        {
            if (isKinematic_) return;
            transform.position += velocity_ * fixedDeltaTime;
        }
    }

    public class Collider : Component
    {
        bool enabled_ = true;

        public bool enabled { get { return enabled_; } set { enabled_ = value; } }
        internal override bool IsEnabledForLoop { get { return enabled_; } }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
    }

    public class BoxCollider : Collider
    {
    }

    public class SphereCollider : Collider
    {
    }

    public class CapsuleCollider : Collider
    {
        float radius_ = 0.5f;
        public float radius { get { return radius_; } set { radius_ = value; } }
    }

    // What OnCollisionEnter receives. The host makes it from the collider that was touched.
    public class Collision
    {
        public Collision(Collider other) { collider = other; }

        public Collider collider { get; }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
        // As in Unity: the body's object when the collider has a rigidbody, else the collider's.
        public GameObject gameObject
        {
            get
            {
                var body = rigidbody;
                if (body != null) return body.gameObject;
                return collider != null ? collider.gameObject : null;
            }
        }
    }
}
