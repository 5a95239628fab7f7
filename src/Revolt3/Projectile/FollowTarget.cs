namespace Revolt3.Projectile
{
    using UnityEngine;

    /// <summary>
    /// The projectile rises at the shoot angle, then homes in on its target car and hits it when there.
    /// </summary>
    public class FollowTarget : MoveStrategy
    {
        private const float HitDistance = 1.5f;
        private const float TurnRate = 5f;

        private float shootAngle_;
        private float speed_;

        public FollowTarget( float _angle, float _speed )
        {
            Type = TYPE.FollowTarget;
            shootAngle_ = -_angle;
            speed_ = _speed;
        }

        public override void Initialize( Projectile _projectile, Transform _target, float _duration )
        {
            base.Initialize( _projectile, _target, _duration );
            projectile.transform.Rotate( Vector3.right, shootAngle_ );
            if( projectile.attachedRigidbody != null )
            {
                projectile.attachedRigidbody.useGravity = false;
            }
        }

        public override void Run( float _fixedDeltaTime )
        {
            if( projectile == null )
            {
                return;
            }
            Transform tr = projectile.transform;
            if( target_ != null )
            {
                Vector3 toTarget = target_.position - tr.position;
                if( toTarget.sqrMagnitude <= HitDistance * HitDistance )
                {
                    projectile.AffectToOthers( target_.gameObject );
                    return;
                }
                Quaternion look = Quaternion.LookRotation( toTarget.normalized );
                tr.rotation = Quaternion.Slerp( tr.rotation, look, Mathf.Clamp01( TurnRate * _fixedDeltaTime ) );
            }
            tr.position += tr.forward * speed_ * _fixedDeltaTime;
        }
    }
}
