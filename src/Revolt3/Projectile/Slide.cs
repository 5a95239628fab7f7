namespace Revolt3.Projectile
{
    using UnityEngine;
    using Revolt3.Car;
    using Revolt3.Mode;

    /// <summary>
    /// Oil on the track: the car that drives over it slides for a while.
    /// </summary>
    public class Slide : Affect
    {
        private float effectDuration_;
        private float angularDrag_;

        public Slide( GameObject _projectile, byte _level, float _effectDuration, float _angularDrag )
            : base( _projectile, _level )
        {
            effectDuration_ = _effectDuration;
            angularDrag_ = _angularDrag;
        }

        public override void Execute( GameObject _target )
        {
            CarController car = _target != null ? _target.GetComponentInParent<CarController>() : null;
            if( car == null || car == OwnerCar )
            {
                return;
            }
            if( IsMultiHit )
            {
                MultiMgr.Instance.SendRaceHitItemSlide( car.StartLineID, level_ );
            }
            else if( car.UseShield == false )
            {
                car.Slide( effectDuration_, angularDrag_ );
            }
        }
    }
}
