namespace Revolt3.Projectile
{
    using UnityEngine;
    using Revolt3.Car;
    using Revolt3.Effect;
    using Revolt3.Mode;

    /// <summary>
    /// A firework explodes: every car in range is thrown up and stopped for a while.
    /// </summary>
    public class Bomb : Affect
    {
        private float range_;
        private float power_;
        private float stopTime_;

        public Bomb( GameObject _projectile, byte _level, float _range, float _power, float _stopTime )
            : base( _projectile, _level )
        {
            range_ = _range;
            power_ = _power;
            stopTime_ = _stopTime;
        }

        public override void Execute( GameObject _target )
        {
            Vector3 pos = projectile_.transform.position;
            bool multi = IsMultiHit;
            foreach( CarController car in CarsInRange( range_ ) )
            {
                if( multi )
                {
                    MultiMgr.Instance.SendRaceHitItemBomb( car.StartLineID, pos - car.Position, level_ );
                }
                else if( car.UseShield == false )
                {
                    car.Explosion( power_, pos, range_, 5f );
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
