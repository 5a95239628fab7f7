namespace Revolt3.Projectile
{
    using UnityEngine;
    using Revolt3.Car;
    using Revolt3.Effect;
    using Revolt3.Mode;

    /// <summary>
    /// A water bomb bursts: every car in range is held in a water prison for the stop time.
    /// </summary>
    public class WaterPrison : Affect
    {
        private float range_;
        private float stopTime_;

        public WaterPrison( GameObject _projectile, byte _level, float _range, float _stopTime )
            : base( _projectile, _level )
        {
            range_ = _range;
            stopTime_ = _stopTime;
        }

        public override void Execute( GameObject _target )
        {
            bool multi = IsMultiHit;
            foreach( CarController car in CarsInRange( range_ ) )
            {
                if( multi )
                {
                    MultiMgr.Instance.SendRaceHitItemWaterPrison( car.StartLineID, level_ );
                }
                else if( car.UseShield == false )
                {
                    ManagedEffect effect = GameManager.Instance.RaceManager.EffectManager.Play( EffectType.WaterPrison, Vector3.zero, Quaternion.identity, car.transform, null );
                    if( effect != null )
                    {
                        effect.SetDuration( stopTime_ );
                    }
                    car.StopMove( stopTime_, true );
                }
                else
                {
                    GameManager.Instance.RaceManager.EffectManager.Play( EffectType.ShieldExplosion, Vector3.up, Quaternion.identity, car.transform, null );
                }
            }
        }
    }
}
