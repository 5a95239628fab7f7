/*
 * Fires a homing ice shot from a car. Use places it at the owner's car, aims it at the target or
 * straight ahead and marks it moving. FixedUpdate then moves it by a fixed step each physics tick,
 * turns it toward the target every 0.1 s and snaps it to the ground below. OnTriggerEnter settles
 * what happens when it touches another car or a wall: it either reports the hit for a multiplayer
 * race, or stops and slows the victim or leaves an ice zone locally. Finish hides the bullet and
 * the warning marker, and is reached from the timeout, a car hit or a wall hit.
 */
namespace Revolt3.Projectile
{
    using UnityEngine;
    using Revolt3.Mode;
    using Revolt3.Effect;
    using Revolt3.Library;
    using Revolt3.Race.Item;
    using Revolt3.Car;

    public class P_IceBullet : MonoBehaviour
    {
        private Vector3 Forward;
        private Vector3 ForwardDir;
        private float Dis;
        private float MaxDis;
        private Vector3 BeforePos;
        private CarController Owner;
        private GameObject Target_;
        [HideInInspector]
        public bool IsMove;
        AudioSource AS;
        IceBullet.TableData tableData_;
        private float EndTime;
        private RaycastHit raycastHit;
        private float UpdateTime_;
        private byte Lv;

        public void Use(GameObject v_Owner, GameObject _Target, IceBullet.TableData _Data, byte _Lv)
        {
            tableData_ = _Data;
            Target_ = _Target;
            Lv = _Lv;

            // The owner object must have a CarController on itself or a parent, since its
            // transform is read on the next lines.
            Owner = v_Owner.GetComponentInParent<CarController>();
            gameObject.SetActive(true);
            transform.position = Owner.transform.position;

            if (Target_ != null)
            {
                ForwardDir = (Target_.transform.position - transform.position).normalized;
            }
            else
            {
                ForwardDir = Owner.transform.forward.normalized;
            }

            // Forward is a displacement added once per FixedUpdate, so ShootSpeed is in units per
            // physics step: 2 at a 0.02 s fixed step gives 100 units per second.
            Forward = ForwardDir * tableData_.ShootSpeed;

            transform.rotation = Quaternion.LookRotation(ForwardDir);
            EndTime = 0.0f;
            // Delays the first homing correction by 0.1 s after launch.
            UpdateTime_ = Time.time + 0.1f;

            if (IsMove == false)
            {
                IsMove = true;
            }
        }

        /// <summary>
        /// Called on timeout, on a local car hit and on a wall hit.
        /// </summary>
        public void Finish()
        {
            if( UISystem.uStage.UI != null )
            {
                UISystem.uStage.UI.DisplayWarningMarker(false);
            }

            gameObject.SetActive(false);
            IsMove = false;
        }

        private void FixedUpdate()
        {
            if(IsMove == false )
            {
                return;
            }

            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so EndTime counts seconds
            // of flight to compare against Duration.
            EndTime += Time.deltaTime;

            if(EndTime > tableData_.Duration)
            {
                Finish();
            }

            if(Target_ != null && UpdateTime_ < Time.time)
            {
                UpdateTime_      = Time.time + 0.1f;
                Vector3 NewDir = (Target_.transform.position - transform.position).normalized;
                // Limits each turn to 15 degrees. With a 60 degree gap the ratio is 0.25, so Slerp
                // turns a quarter of the way, which is 15 degrees. A gap of 15 degrees or less,
                // including 0 where the division gives infinity, is clamped to 1 and the bullet
                // points straight at the target.
                float  Ratio    = 15.0f / Vector3.Angle(ForwardDir, NewDir);
                
                if(Ratio > 1.0f)
                {
                    Ratio = 1.0f;
                }

                ForwardDir = Vector3.Slerp(ForwardDir, NewDir, Ratio);
                Forward = ForwardDir * tableData_.ShootSpeed ;
                
                transform.rotation = Quaternion.LookRotation(ForwardDir);
            }

            transform.position += Forward;

            Vector3 pos = transform.position;
            // The ray starts 3 units above the bullet so it still finds the surface when the step
            // has carried the bullet slightly below it.
            pos.y += 3;

            if(Physics.Raycast(pos,Vector3.down,out raycastHit,100,Constants.LayerMask.WallTrack))
            {
                transform.position = raycastHit.point;
            }            
        }

        private void CreateIceZone(Vector3 _Pos)
        {
            if(GameManager.Instance.RaceManager.ProjectileManager != null)
            {
                // The zone takes the owner, table data and level so that it applies the bullet's
                // own effect.
                var pIcezone = GameManager.Instance.RaceManager.ProjectileManager.GetIceZone();
                pIcezone.InitData(Owner, tableData_,Lv);

                Vector3 pos = _Pos;
                pos.y += 3;

                if(Physics.Raycast(pos, Vector3.down, out raycastHit, 100, Constants.LayerMask.WallTrack))
                {
                    // Drops the zone onto the ground beneath the point and adds the ground offset.
                    // If nothing is hit within 100 units below, the next branch uses the raw point
                    // with the same offset.
                    pIcezone.gameObject.transform.position = raycastHit.point + Constants.Vec3.AddGroundPos; 
                }
                else
                {
                    pIcezone.gameObject.transform.position = _Pos + Constants.Vec3.AddGroundPos;
                }
                pIcezone.gameObject.transform.rotation = transform.rotation;
            }
        }


        public void OnTriggerEnter(Collider other)
        {
            var GOCC = other.GetComponentInParent<CarController>();
  
            // 車の無駄な衝突判定検知
            if(Owner == GOCC )
            {
                return;
            }

            // 他PCの車なら
            if((GOCC != null) )
            {
                // 멀티일때는 서버에서 판단하겠다
                if(GameManager.Instance != null && GameManager.Instance.IsMultiRaceItemHit(Owner))
                {
                    // Sends the victim's start line ID, the owner's start line ID and the level.
                    // The bullet is not finished on this path.
                    MultiMgr.Instance.SendRaceHitItemIceBullet(GOCC.StartLineID, Owner.StartLineID, Lv);
                }
                else if (GOCC.UseShield == false)
                {
                    var pIceExplosion = GameManager.Instance.RaceManager.EffectManager.Play(EffectType.IceBulletExplosion, Vector3.zero, Quaternion.identity, GOCC.transform, null);
                    if (pIceExplosion != null)
                    {
                        // Scales the explosion to half the victim's body size, parented to the
                        // victim so that it follows the car.
                        pIceExplosion.SetScale(GOCC.BodyTable.BodySize * 0.5f);
                    }

                    // A positive ice zone time means the hit leaves a zone at the victim's
                    // position instead of stopping the car directly.
                    if(tableData_.iceZoneVisibleTime > 0.0f)
                    {
                        CreateIceZone(other.transform.position);
                    }
                    else
                    {   
                        // 다른 차량 정지
                        GOCC.SetMoveState( TorqueController.FactorType.IceBullet,tableData_.stopTime, tableData_.SlowTime, tableData_.SlowRate, false);
                    }
                    Finish();
                }
                else
                {
                    // A shielded car leaves the bullet flying. The shield effect is attached to
                    // the bullet's own transform, one unit up.
                    GameManager.Instance.RaceManager.EffectManager.Play(EffectType.ShieldExplosion, Vector3.up, Quaternion.identity, base.transform, null);
                }
            }
            else if (other.gameObject.layer == Constants.Layer.Wall && Physics.Raycast(transform.position, ForwardDir, out raycastHit, 6.0f, Constants.LayerMask.Wall))
            {
                if( tableData_.iceZoneVisibleTime > 0.0f)
                {
                   CreateIceZone(transform.position);
                }
                Finish();
            }
        }

    }
}
