// Stand-in for the Unity engine (UnityEngine): physics that keeps its values, with the least car movement (bodies integrate forces, wheels drive on flat ground, downward raycasts hit it) and box triggers (OnTriggerEnter).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public sealed class Rigidbody : Component
    {
        internal static readonly List<Rigidbody> s_All = new List<Rigidbody>();
        Vector3 m_Acceleration, m_VelocityChange, m_AngularAcceleration, m_AngularVelocityChange;

        public Rigidbody() { s_All.Add(this); }

        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool freezeRotation { get; set; }
        public bool detectCollisions { get; set; } = true;
        public Vector3 centerOfMass { get; set; }
        public Vector3 worldCenterOfMass { get { return transform.TransformPoint(centerOfMass); } }
        public float maxAngularVelocity { get; set; } = 7f;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        public bool IsSleeping() { return false; }
        public void Sleep() { }
        public void WakeUp() { }
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode) { Accumulate(force, mode, ref m_Acceleration, ref m_VelocityChange); }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force)); }
        public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
        // No inertia tensor: a torque turns the body as a force moves it (mass for inertia).
        public void AddTorque(Vector3 torque) { AddTorque(torque, ForceMode.Force); }
        public void AddTorque(Vector3 torque, ForceMode mode) { Accumulate(torque, mode, ref m_AngularAcceleration, ref m_AngularVelocityChange); }
        void Accumulate(Vector3 value, ForceMode mode, ref Vector3 acceleration, ref Vector3 velocityChange)
        {
            float m = Mathf.Max(mass, 1e-7f);
            switch (mode)
            {
                case ForceMode.Force: acceleration += value / m; break;
                case ForceMode.Acceleration: acceleration += value; break;
                case ForceMode.Impulse: velocityChange += value / m; break;
                default: velocityChange += value; break;
            }
        }
        public void AddRelativeTorque(Vector3 torque) { AddTorque(transform.TransformDirection(torque)); }
        public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { AddForce(force, mode); }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { AddExplosionForce(explosionForce, explosionPosition, explosionRadius, 0f); }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 d = position - (explosionPosition - Vector3.up * upwardsModifier);
            float dist = d.magnitude;
            if (explosionRadius > 0f && dist > explosionRadius) return;
            float k = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
            AddForce((dist > 1e-5f ? d / dist : Vector3.up) * explosionForce * k, ForceMode.Impulse);
        }
        public void MovePosition(Vector3 position) { this.position = position; }
        public void MoveRotation(Quaternion rot) { rotation = rot; }
        public Vector3 GetPointVelocity(Vector3 worldPoint) { return velocity; }

        // One fixed step: forces, gravity, the wheels on the ground (drive, brake, grip, steering), drag, then the move.
        internal void Step(float dt)
        {
            Vector3 acc = m_Acceleration, dv = m_VelocityChange, angAcc = m_AngularAcceleration, angDv = m_AngularVelocityChange;
            m_Acceleration = m_VelocityChange = m_AngularAcceleration = m_AngularVelocityChange = Vector3.zero;
            if (isKinematic) return;
            if (useGravity) acc += Physics.gravity;
            Vector3 v = velocity + acc * dt + dv;
            Vector3 w = angularVelocity + angAcc * dt + angDv;
            Transform tr = transform;
            List<WheelCollider> grounded = new List<WheelCollider>();
            foreach (WheelCollider wheel in GetComponentsInChildren<WheelCollider>())
            {
                wheel.m_Rpm = 0f;
                if (wheel.enabled && wheel.attachedRigidbody == this && wheel.isGrounded) grounded.Add(wheel);
            }
            if (grounded.Count > 0)
            {
                // The ground holds the body up, the tyres push it along their forward and keep it from sliding sideways.
                if (v.y < 0f) v.y = 0f;
                Vector3 fwd = Vector3.ProjectOnPlane(tr.forward, Vector3.up).normalized;
                if (fwd == Vector3.zero) fwd = Vector3.forward;
                float m = Mathf.Max(mass, 1e-7f), brake = 0f, steer = 0f, steered = 0f;
                Vector3 drive = Vector3.zero, front = Vector3.zero, rear = Vector3.zero;
                int fronts = 0, rears = 0;
                foreach (WheelCollider wheel in grounded)
                {
                    float r = Mathf.Max(wheel.radius, 0.01f);
                    drive += Quaternion.AngleAxis(wheel.steerAngle, Vector3.up) * fwd * (wheel.motorTorque / r);
                    brake += Mathf.Abs(wheel.brakeTorque) / r;
                    Vector3 at = wheel.transform.TransformPoint(wheel.center);
                    if (wheel.steerAngle != 0f) { steer += wheel.steerAngle; steered++; front += at; fronts++; }
                    else { rear += at; rears++; }
                }
                // The tyres grip no more than friction lets them: the forward friction's peak times the weight on the ground.
                WheelFrictionCurve grip = grounded[0].forwardFriction;
                float most = grip.extremumValue * grip.stiffness * m * Physics.gravity.magnitude;
                if (drive.magnitude > most) drive = drive.normalized * most;
                v += drive / m * dt;
                float along = Vector3.Dot(v, fwd);
                float slowed = Mathf.MoveTowards(along, 0f, brake / m * dt);
                if (steered > 0f && rears > 0)
                {
                    float wheelBase = Mathf.Max(0.1f, Mathf.Abs(Vector3.Dot(front / fronts - rear / rears, fwd)));
                    float yaw = slowed * Mathf.Tan(steer / steered * Mathf.Deg2Rad) / wheelBase;
                    Quaternion turn = Quaternion.AngleAxis(yaw * dt * Mathf.Rad2Deg, Vector3.up);
                    tr.rotation = turn * tr.rotation;
                    fwd = turn * fwd;
                    w = Vector3.up * yaw;
                }
                else w = Vector3.zero;
                v = fwd * slowed + Vector3.up * v.y;
                foreach (WheelCollider wheel in grounded)
                    wheel.m_Rpm = slowed / (2f * Mathf.PI * Mathf.Max(wheel.radius, 0.01f)) * 60f;
            }
            else if (!freezeRotation && w != Vector3.zero)
            {
                if (w.magnitude > maxAngularVelocity) w = w.normalized * maxAngularVelocity;
                tr.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w.normalized) * tr.rotation;
            }
            v *= Mathf.Clamp01(1f - drag * dt);
            w *= Mathf.Clamp01(1f - angularDrag * dt);
            velocity = v;
            angularVelocity = w;
            tr.position += v * dt;
            // A wheel never sinks under the ground: the body rises by what the lowest wheel lacks.
            float lift = 0f;
            foreach (WheelCollider wheel in grounded)
            {
                Collider ground;
                Vector3 at = wheel.transform.TransformPoint(wheel.center);
                float gy;
                if (Physics.Ground(at + Vector3.up * wheel.radius, -1, out ground, out gy)) lift = Mathf.Max(lift, gy + wheel.radius - at.y);
            }
            if (lift > 0f) tr.position += Vector3.up * lift;
        }
    }

    public class Collider : Component
    {
        internal static readonly List<Collider> s_All = new List<Collider>();
        public Collider() { s_All.Add(this); }
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        public Vector3 ClosestPointOnBounds(Vector3 position) { return bounds.ClosestPoint(position); }
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = default(RaycastHit); return false; }
    }
    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public struct WheelFrictionCurve
    {
        public float extremumSlip { get; set; }
        public float extremumValue { get; set; }
        public float asymptoteSlip { get; set; }
        public float asymptoteValue { get; set; }
        public float stiffness { get; set; }
    }

    public struct WheelHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public Vector3 forwardDir { get; set; }
        public Vector3 sidewaysDir { get; set; }
        public float force { get; set; }
        public float forwardSlip { get; set; }
        public float sidewaysSlip { get; set; }
    }

    public sealed class WheelCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float suspensionDistance { get; set; } = 0.3f;
        public float forceAppPointDistance { get; set; }
        public float mass { get; set; } = 20f;
        public float wheelDampingRate { get; set; } = 0.25f;
        public float motorTorque { get; set; }
        public float brakeTorque { get; set; }
        public float steerAngle { get; set; }
        internal float m_Rpm;
        public float rpm { get { return m_Rpm; } }
        /// <summary>On the ground when a ground plane lies within radius + suspensionDistance under the wheel's center.</summary>
        public bool isGrounded { get { Collider c; float y; return Ground(out c, out y); } }
        public WheelFrictionCurve forwardFriction { get; set; } = new WheelFrictionCurve { extremumSlip = 0.4f, extremumValue = 1f, asymptoteSlip = 0.8f, asymptoteValue = 0.5f, stiffness = 1f };
        public WheelFrictionCurve sidewaysFriction { get; set; } = new WheelFrictionCurve { extremumSlip = 0.2f, extremumValue = 1f, asymptoteSlip = 0.5f, asymptoteValue = 0.75f, stiffness = 1f };
        public bool GetGroundHit(out WheelHit hit)
        {
            Collider c;
            float y;
            hit = default(WheelHit);
            if (!Ground(out c, out y)) return false;
            Vector3 at = transform.TransformPoint(center);
            Vector3 fwd = Quaternion.AngleAxis(steerAngle, Vector3.up) * Vector3.ProjectOnPlane(transform.forward, Vector3.up).normalized;
            hit = new WheelHit { collider = c, point = new Vector3(at.x, y, at.z), normal = Vector3.up, forwardDir = fwd, sidewaysDir = Vector3.Cross(Vector3.up, fwd) };
            return true;
        }
        bool Ground(out Collider ground, out float y)
        {
            Vector3 at = transform.TransformPoint(center);
            y = 0f;
            ground = null;
            if (!enabled || !m_GameObject.activeInHierarchy) return false;
            return Physics.Ground(at, -1, out ground, out y) && at.y - y <= radius + suspensionDistance + 1e-3f;
        }
        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.TransformPoint(center - new Vector3(0, suspensionDistance, 0));
            quat = transform.rotation * Quaternion.Euler(0, steerAngle, 0);
        }
        public void ConfigureVehicleSubsteps(float speedThreshold, int stepsBelowThreshold, int stepsAboveThreshold) { }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Vector2 textureCoord { get; set; }
        public int triangleIndex { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
    }

    public class Collision
    {
        public Vector3 relativeVelocity { get; set; }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
        public Collider collider { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Vector3 impulse { get; set; }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 4;
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(origin, direction, out h, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
        /// <summary>Only a ray straight down hits anything: the highest ground plane under its origin on the mask's layers.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            Collider ground;
            float y;
            if (direction.sqrMagnitude < 1e-12f || direction.normalized.y > -0.999f) return false;
            if (!Ground(origin, layerMask, out ground, out y) || origin.y - y > maxDistance) return false;
            hitInfo = new RaycastHit { point = new Vector3(origin.x, y, origin.z), normal = Vector3.up, distance = origin.y - y, collider = ground };
            return true;
        }
        public static bool Raycast(Ray ray) { return Raycast(ray.origin, ray.direction); }
        public static bool Raycast(Ray ray, float maxDistance) { return Raycast(ray.origin, ray.direction, maxDistance); }
        public static bool Raycast(Ray ray, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, maxDistance, layerMask); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask); }
        public static RaycastHit[] RaycastAll(Ray ray) { return new RaycastHit[0]; }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return new RaycastHit[0]; }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) { return new RaycastHit[0]; }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layermask) { return new RaycastHit[0]; }
        public static bool Linecast(Vector3 start, Vector3 end) { return false; }
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask) { return false; }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) { hitInfo = default(RaycastHit); return false; }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) { hitInfo = default(RaycastHit); return false; }
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { hitInfo = default(RaycastHit); return false; }
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = default(RaycastHit); return false; }
        public static Collider[] OverlapSphere(Vector3 position, float radius) { return new Collider[0]; }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) { return new Collider[0]; }
        public static void IgnoreCollision(Collider collider1, Collider collider2) { }
        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore) { }
        public static void IgnoreLayerCollision(int layer1, int layer2) { }
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }

        /// <summary>The project's "Track" layer (its layer settings): the colliders the ground is made of.</summary>
        public const int GroundLayer = 8;

        // The ground: every active, enabled, solid collider on the Track layer that no body carries is a flat, endless
        // plane at its object's height; the highest one at or under the point (and in the mask) wins.
        internal static bool Ground(Vector3 point, int layerMask, out Collider ground, out float y)
        {
            layerMask &= 1 << GroundLayer;
            ground = null;
            y = float.NegativeInfinity;
            Collider.s_All.RemoveAll(c => c.m_Destroyed || c.m_GameObject == null || c.m_GameObject.m_Destroyed);
            foreach (Collider c in Collider.s_All)
            {
                if (!c.m_GameObject.Live || !c.enabled || c.isTrigger || c is WheelCollider || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.attachedRigidbody != null) continue;
                float h = c.transform.position.y;
                if (h <= point.y + 1e-4f && h > y) { y = h; ground = c; }
            }
            return ground != null;
        }

        // Moves every live body one fixed step (the player loop calls it after FixedUpdate).
        internal static void Simulate(float dt)
        {
            Rigidbody.s_All.RemoveAll(b => b.m_Destroyed || b.m_GameObject == null || b.m_GameObject.m_Destroyed);
            foreach (Rigidbody b in Rigidbody.s_All.ToArray()) if (b.m_GameObject.Live) b.Step(dt);
            Triggers();
        }

        // Triggers: a body's solid box entering a trigger box's bounds (axis-aligned, unrotated) sends OnTriggerEnter(other) to both objects.
        static HashSet<(Collider, Collider)> s_Inside = new HashSet<(Collider, Collider)>();
        static void Triggers()
        {
            HashSet<(Collider, Collider)> inside = new HashSet<(Collider, Collider)>();
            List<BoxCollider> boxes = new List<BoxCollider>();
            foreach (Collider c in Collider.s_All) if (c is BoxCollider && c.enabled && !c.m_Destroyed && c.m_GameObject != null && c.m_GameObject.Live) boxes.Add((BoxCollider)c);
            foreach (BoxCollider body in boxes)
            {
                if (body.isTrigger || body.attachedRigidbody == null) continue;
                foreach (BoxCollider trigger in boxes)
                {
                    if (!trigger.isTrigger || trigger.attachedRigidbody == body.attachedRigidbody || !Box(body).Intersects(Box(trigger))) continue;
                    inside.Add((body, trigger));
                    if (s_Inside.Contains((body, trigger))) continue;
                    Messages.Send(trigger.m_GameObject, "OnTriggerEnter", body);
                    if (!body.m_Destroyed && body.m_GameObject.Live) Messages.Send(body.m_GameObject, "OnTriggerEnter", trigger);
                }
            }
            s_Inside = inside;
        }
        static Bounds Box(BoxCollider c) { return new Bounds(c.transform.TransformPoint(c.center), Vector3.Scale(c.size, c.transform.lossyScale)); }
    }
}
