// Stand-in for the Unity engine: Rigidbody, colliders and Collision (not Unity's code).
// Physics is not rebuilt: each fixed step a non-kinematic body moves by its velocity (slowed by drag)
// and turns by its angular velocity; gravity is not applied (useGravity is kept but does nothing),
// nothing collides, and collision and trigger messages come from the host (EngineHost.Collide/Trigger).
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        [NonSerialized] Vector3 velocity_;
        [NonSerialized] Vector3 angularVelocity_;
        bool isKinematic_;
        bool useGravity_ = true;
        float mass_ = 1f;
        float drag_;

        public Vector3 velocity { get { return velocity_; } set { velocity_ = value; } }
        public Vector3 angularVelocity { get { return angularVelocity_; } set { angularVelocity_ = value; } } // radians per second
        public bool isKinematic { get { return isKinematic_; } set { isKinematic_ = value; } }
        public bool useGravity { get { return useGravity_; } set { useGravity_ = value; } }
        public float mass { get { return mass_; } set { mass_ = value; } }
        public float drag { get { return drag_; } set { drag_ = value; } }

        internal override void EngineFixedUpdate(float fixedDeltaTime)
        {
            if (isKinematic_) return;
            velocity_ *= Mathf.Max(0f, 1f - fixedDeltaTime * drag_);
            transform.position += velocity_ * fixedDeltaTime;
            float angle = angularVelocity_.magnitude * fixedDeltaTime * Mathf.Rad2Deg;
            if (angle > 0f) transform.rotation = Quaternion.AngleAxis(angle, angularVelocity_.normalized) * transform.rotation;
        }
    }

    public class Collider : Component
    {
        bool enabled_ = true;
        bool isTrigger_;

        public bool enabled { get { return enabled_; } set { enabled_ = value; } }
        internal override bool IsEnabledForLoop { get { return enabled_; } }
        public bool isTrigger { get { return isTrigger_; } set { isTrigger_ = value; } }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        // World-space axis-aligned bounds; a plain collider is a point at the transform's position.
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        Vector3 center_;
        Vector3 size_ = Vector3.one;

        public Vector3 center { get { return center_; } set { center_ = value; } }
        public Vector3 size { get { return size_; } set { size_ = value; } }
        public override Bounds bounds { get { return StandInGeometry.WorldBox(transform, center_, size_); } }
    }

    public class SphereCollider : Collider
    {
        Vector3 center_;
        float radius_ = 0.5f;

        public Vector3 center { get { return center_; } set { center_ = value; } }
        public float radius { get { return radius_; } set { radius_ = value; } }

        public override Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                float r = radius_ * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
                return new Bounds(transform.TransformPoint(center_), Vector3.one * (2f * r));
            }
        }
    }

    public class CapsuleCollider : Collider
    {
        Vector3 center_;
        float radius_ = 0.5f;
        float height_ = 2f;
        int direction_ = 1; // 0 x, 1 y, 2 z

        public Vector3 center { get { return center_; } set { center_ = value; } }
        public float radius { get { return radius_; } set { radius_ = value; } }
        public float height { get { return height_; } set { height_ = value; } }
        public int direction { get { return direction_; } set { direction_ = value; } }

        public override Bounds bounds
        {
            get
            {
                var size = Vector3.one * (2f * radius_);
                size[direction_] = Mathf.Max(height_, 2f * radius_);
                return StandInGeometry.WorldBox(transform, center_, size);
            }
        }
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
        public Transform transform { get { var go = gameObject; return go != null ? go.transform : null; } }
    }
}
