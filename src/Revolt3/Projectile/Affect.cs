namespace Revolt3.Projectile
{
    using UnityEngine;
    using Revolt3.Car;

    /// <summary>
    /// What a projectile does to the cars when it hits (Bomb, WaterPrison, Slide).
    /// </summary>
    public abstract class Affect
    {
        protected GameObject owner_;
        protected GameObject projectile_;
        protected byte level_;

        protected Affect( GameObject _projectile, byte _level )
        {
            projectile_ = _projectile;
            level_ = _level;
        }

        public void SetOwner( GameObject _owner )
        {
            owner_ = _owner;
        }

        public abstract void Execute( GameObject _target );

        protected CarController OwnerCar
        {
            get { return owner_ != null ? owner_.GetComponentInParent<CarController>() : null; }
        }

        // In a multi race the owner's side sends the hit to the others instead of applying it.
        protected bool IsMultiHit
        {
            get
            {
                CarController owner = OwnerCar;
                return owner != null && GameManager.Instance != null && GameManager.Instance.IsMultiRaceItemHit( owner );
            }
        }

        // The cars (but the owner) within _range of the projectile.
        protected System.Collections.Generic.List<CarController> CarsInRange( float _range )
        {
            return Revolt3.Library.Singleton<PlayerManager>.Instance.GetCarsInRange( projectile_.transform.position, _range, OwnerCar );
        }
    }
}
