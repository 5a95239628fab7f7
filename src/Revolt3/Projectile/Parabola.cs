/*
 * Moves a projectile along a physics arc. Initialize can first turn it toward a fixed point, then
 * pitches it up by the given angle, enables gravity and pushes it with one force. Run, called each
 * fixed step, checks the path ahead. Track or wall hits either apply the projectile's effect or
 * bounce it, at a speed that shrinks as the flight ages, and other hits apply the effect. Late in
 * the flight an extra force is added.
 */
namespace Revolt3.Projectile
{
    using UnityEngine;
    using Revolt3.Library;

    public class Parabola : MoveStrategy
    {
        private float shootAngle;
        private float shootSpeed;
        /// <summary>
        /// Only compared with zero: since it is never decremented, any nonzero value bounces on
        /// every track or wall hit.
        /// </summary>
        private int   maxBound;

        private Rigidbody rigidbody;
        private Vector3 prevPos;
        private Vector3 current;
        private Vector3 dir;
        private RaycastHit raycastHit;

        private float MoveTime;
        private Vector3? targetPos;

        public Parabola(Vector3 _TargetPos ,float angle, float speed, float bound = 0.0f)
        {
            Type = TYPE.Parabola;
            maxBound = (int)bound;

            targetPos = _TargetPos;

            // Negated because a positive rotation about the local right axis pitches the nose
            // down, so a positive angle aims upward.
            shootAngle = -angle;
            shootSpeed = speed;
        }

        public Parabola(float angle, float speed, float bound = 0.0f)
        {
            Type = TYPE.Parabola;
            maxBound = (int)bound;

            shootAngle = -angle;
            shootSpeed = speed;
        }

        public override void Initialize(Projectile projectile,Transform target,float _duration)
        {
            base.Initialize(projectile,target, _duration);

            if (targetPos.HasValue)
            {
                Vector3 _TargetPos = targetPos.Value - projectile.transform.position;
                // Turns the projectile toward targetPos before the pitch below is applied.
                projectile.transform.rotation =  Quaternion.FromToRotation(projectile.transform.forward, _TargetPos);
            }

            projectile.transform.Rotate(Vector3.right, shootAngle);

            rigidbody = projectile.GetComponent<Rigidbody>();
            rigidbody.useGravity = true;
            // A single push in the default force mode; gravity then bends the path into the arc.
            rigidbody.AddForce(projectile.transform.forward * shootSpeed);

            MoveTime = Time.time;
        }

        public override void Run(float _fixedDeltaTime)
        {
            dir = rigidbody.velocity;
            // Fraction of flight left: 1 at launch, 0 once duration_ has passed, negative
            // afterwards.
            float time     = 1.0f - ((Time.time - MoveTime) / duration_);
            // The ray covers the distance the current velocity travels in one step, so a hit means
            // contact during this step.
            if (Physics.Raycast(projectile.transform.position, dir.normalized, out raycastHit, dir.magnitude * _fixedDeltaTime, Constants.LayerMask.WallTrackCarColliderBox))
            {
                if (raycastHit.collider.gameObject.IsTrackOrWallLayer())
                {
                    if (maxBound == 0)
                    {
                        projectile.AffectToOthers(raycastHit.collider.gameObject);
                    }
                    else
                    {
                        // Bounce: reflect the travel direction about the hit normal and replace
                        // the velocity.
                        Vector3 vOut = Vector3.Reflect(dir.normalized, raycastHit.normal);

                        if (time > 1.0f)
                        {
                            time = 1.0f;
                        }

                        if (time < 0.2f)
                        {
                            time = 0.2f;
                        }

                        // With shootSpeed 500, time 0.5 gives 25; late bounces clamp time to 0.2,
                        // giving 10.
                        float spd    = shootSpeed * time * 0.1f;
                        rigidbody.velocity = vOut.normalized * spd;
                        dir = rigidbody.velocity.normalized;
                        projectile.transform.rotation = Quaternion.LookRotation(dir);
                    }
                }
                else
                {
                    projectile.AffectToOthers(raycastHit.collider.gameObject);
                }
            }
            else if( time < 0.1f )
            {
                // Applies only in the last tenth of duration_ and later; once time turns negative,
                // this force points downward.
                rigidbody.AddForce(Constants.Vec3.Up * shootSpeed * time );
            }
        }
    }
}
