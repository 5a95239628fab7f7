namespace Revolt3.Projectile
{
    using UnityEngine;

    /// <summary>
    /// How a projectile moves after it is shot (Parabola, FollowTarget).
    /// </summary>
    public abstract class MoveStrategy
    {
        public enum TYPE
        {
            Parabola,
            FollowTarget,
        }

        public TYPE Type { get; protected set; }

        protected Projectile projectile;
        protected Transform target_;
        protected float duration_;

        public virtual void Initialize( Projectile _projectile, Transform _target, float _duration )
        {
            projectile = _projectile;
            target_ = _target;
            duration_ = _duration;
        }

        public abstract void Run( float _fixedDeltaTime );

        public virtual void Release()
        {
            projectile = null;
            target_ = null;
        }
    }
}
