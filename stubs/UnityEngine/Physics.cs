// Stand-in for Unity's engine (UnityEngine): plain physics. Contacts are not detected: the host sends
// OnTriggerEnter, OnCollisionEnter (its contacts name the own collider) and OnCollisionExit; raycasts meet
// the scene's enabled box colliders.
namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float drag;
        public float angularDrag = 0.05f;
        public float mass = 1;
        public Vector3 centerOfMass;

        /// <summary>
        /// Changes velocity at once, whereas Unity keeps the force and applies it at the next
        /// physics step, so the velocity read right after this call differs from Unity's.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { velocity += Change(force, mode); }
        /// <summary>
        /// Adds the scaled torque straight to the angular velocity and ignores the inertia tensor,
        /// which Unity divides torque by.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { angularVelocity += Change(torque, mode); }

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
        {
            AddForce(force, mode);
            AddTorque(Vector3.Cross(position - transform.TransformPoint(centerOfMass), force), mode);
        }

        Vector3 Change(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: return force * (Time.fixedDeltaTime / mass);
                case ForceMode.Acceleration: return force * Time.fixedDeltaTime;
                case ForceMode.Impulse: return force / mass;
                default: return force;
            }
        }
    }

    public class PhysicMaterial { }

    public class Collider : Behaviour
    {
        public PhysicMaterial material;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
    }

    public struct ContactPoint
    {
        public Collider thisCollider;
    }

    public class Collision
    {
        public ContactPoint[] contacts;
    }

    public class Joint : Component
    {
        /// <summary>
        /// This stub only stores the value: no joint ever breaks here, unlike Unity, which breaks a
        /// joint when the force on it goes past this limit.
        /// </summary>
        public float breakForce = float.PositiveInfinity;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            bool found = false;
            Vector3 dir = direction.normalized;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                if (!box.enabled)
                    continue;
                Vector3 o = box.transform.InverseTransformPoint(origin) - box.center;
                Vector3 d = box.transform.InverseTransformPoint(origin + dir) - box.transform.InverseTransformPoint(origin);
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float half = box.size[i] / 2;
                    if (Mathf.Abs(d[i]) < 1e-7f)
                    {
                        if (Mathf.Abs(o[i]) > half)
                            far = float.NegativeInfinity;
                        continue;
                    }
                    float t1 = (-half - o[i]) / d[i], t2 = (half - o[i]) / d[i];
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (near > far || near < 0 || near > maxDistance || (found && near >= hitInfo.distance))
                    continue;
                hitInfo = new RaycastHit { point = origin + dir * near, distance = near, collider = box };
                found = true;
            }
            return found;
        }
    }
}
