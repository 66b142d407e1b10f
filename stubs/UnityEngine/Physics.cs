// Stand-in for the Unity engine's physics: Rigidbody (forces, velocity and gravity integrated each
// fixed step over a ground plane at y = 0), colliders with box bounds, collisions reported by the
// host, raycasts against collider bounds, and layer names.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Rigidbody : Component
    {
        Vector3 force, torque;

        public float mass { get; set; } = 1f;
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public bool freezeRotation { get; set; }
        public Vector3 centerOfMass { get; set; }

        public void AddForce(Vector3 f) => force += f;
        public void AddRelativeForce(Vector3 f) => force += transform.TransformDirection(f);
        public void AddTorque(Vector3 t) => torque += t;
        public void AddRelativeTorque(Vector3 t) => torque += transform.TransformDirection(t);
        public void AddForceAtPosition(Vector3 f, Vector3 position)
        {
            force += f;
            torque += Vector3.Cross(position - transform.position, f);
        }
        public void AddExplosionForce(float explosionForce, Vector3 position, float radius)
        {
            Vector3 away = transform.position - position;
            float distance = away.magnitude;
            if (distance > radius) return;
            Vector3 dir = distance > 1e-4f ? away / distance : Vector3.up;
            force += dir * explosionForce * (1 - distance / radius);
        }

        internal void Step(float dt)
        {
            if (isKinematic) { force = torque = Vector3.zero; return; }
            Vector3 v = velocity + force / mass * dt;
            if (useGravity) v += Physics.gravity * dt;
            Vector3 p = transform.position + v * dt;
            // The body stops at a ground plane at y = 0 in this stub; in Unity only colliders stop
            // a rigidbody, so with none it keeps falling.
            if (p.y < 0) { p.y = 0; if (v.y < 0) v.y = 0; }
            velocity = v;
            transform.position = p;
            if (!freezeRotation)
            {
                // The inertia of a solid box the size of the body's collider, and Unity's default angular drag.
                Vector3 size = GetComponent<Collider>()?.bounds.size ?? Vector3.one, local = transform.InverseTransformDirection(torque);
                Vector3 inertia = new Vector3(size.y * size.y + size.z * size.z, size.x * size.x + size.z * size.z, size.x * size.x + size.y * size.y) * (mass / 12);
                angularVelocity += transform.TransformDirection(new Vector3(local.x / inertia.x, local.y / inertia.y, local.z / inertia.z)) * dt;
                angularVelocity *= 1 - 0.05f * dt;
                float speed = angularVelocity.magnitude;
                if (speed > 1e-6f)
                    transform.rotation = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
            }
            force = torque = Vector3.zero;
        }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 min => center - size / 2;
        public Vector3 max => center + size / 2;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        internal virtual Vector3 Size => Vector3.one;
        public Vector3 center { get; set; }
        /// <summary>
        /// The box keeps the collider's own size whatever the transform's rotation or scale;
        /// Unity's bounds enclose the rotated and scaled shape.
        /// </summary>
        public Bounds bounds => new Bounds(transform.TransformPoint(center), Size);
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 Size => size;
    }

    public sealed class CapsuleCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        internal override Vector3 Size => new Vector3(radius * 2, height, radius * 2);
    }

    public sealed class WheelCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float motorTorque { get; set; }
        public float steerAngle { get; set; }
        internal override Vector3 Size => new Vector3(radius * 2, radius * 2, radius * 2);
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Collider thisCollider { get; internal set; }
    }

    public class Collision
    {
        internal Collision(GameObject other, Collider otherCollider, Collider thisCollider, Vector3 point)
        {
            gameObject = other;
            collider = otherCollider;
            contacts = new[] { new ContactPoint { point = point, thisCollider = thisCollider } };
        }

        public GameObject gameObject { get; }
        public Collider collider { get; }
        public ContactPoint[] contacts { get; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>
        /// Gravity can only be read in this stub; Unity's Physics.gravity can also be set.
        /// </summary>
        static Vector3 g = new Vector3(0, -9.81f, 0);
        public static Vector3 gravity => g;

        /// <summary>The nearest enabled collider of an active object whose bounds the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            // Layers are not looked at, so an object on Ignore Raycast is hit too, unlike Unity,
            // whose default raycast skips that layer.
            foreach (Collider c in PlayerLoop.Objects.Where(o => o.activeInHierarchy)
                         .SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList())
            {
                float t = Enter(c.bounds, origin, d);
                if (t >= 0 && t <= best) { best = t; hit = new RaycastHit { collider = c }; }
            }
            return hit.collider != null;
        }

        /// <summary>Where a ray from outside enters the box, or -1 (a ray that starts inside hits nothing).</summary>
        static float Enter(Bounds b, Vector3 o, Vector3 d)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] origin = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z }, min = { b.min.x, b.min.y, b.min.z }, max = { b.max.x, b.max.y, b.max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dir[i]) < 1e-8f)
                {
                    if (origin[i] < min[i] || origin[i] > max[i]) return -1;
                    continue;
                }
                float t1 = (min[i] - origin[i]) / dir[i], t2 = (max[i] - origin[i]) / dir[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near >= 0 ? near : -1;
        }
    }

    public static class LayerMask
    {
        static Dictionary<string, int> layers = new Dictionary<string, int>();
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        /// <summary>Unity's built-in layer names, then a user layer from 8 up for each new name.</summary>
        public static int NameToLayer(string name)
        {
            int i = Array.IndexOf(builtIn, name);
            if (i >= 0 && name != "") return i;
            // An unknown name gets a new layer from 8 up here, unlike Unity, which returns -1 for
            // a name that is not defined.
            if (!layers.TryGetValue(name, out int layer)) layers[name] = layer = 8 + layers.Count;
            return layer;
        }
    }
}
