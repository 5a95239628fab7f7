/*
 * Drives a two-phase rocket item: it climbs straight up from the firing car for Duration seconds,
 * then reappears 20 units above the car returned by PlayerManager's GetPlayer(1) and homes down
 * onto it. Use starts the climb. FixedUpdate moves the rocket by Forward each physics step and
 * calls UpFinish when the climb ends. UpFinish picks the target and calls StartDown, and
 * OnTriggerEnter places the explosion and calls Finish. IsUp selects the phase, and IsMove gates
 * all movement.
 */
namespace Revolt3.Projectile
{
    using UnityEngine;
    using Revolt3.Mode;
    using Revolt3.Effect;
    using Revolt3.Library;
    using Revolt3.Race.Item;
    using Revolt3.Car;

    public class P_PowerRocket : MonoBehaviour
    {
        private Vector3 Forward;
        private Vector3 ForwardDir;
        private float Dis;
        private float MaxDis;
        private Vector3 BeforePos;
        private CarController Owner;
        private CarController Target_;
        [HideInInspector]
        public bool IsMove;
        AudioSource AS;
        /// <summary>
        /// Units moved per physics step at the start of the descent, and the lowest homing speed;
        /// the climb does not use it.
        /// </summary>
        float ShootSpeed_ = 1.0f;
        /// <summary>
        /// Climb length in seconds, compared against EndTime as it builds up in FixedUpdate.
        /// </summary>
        float Duration = 1.0f;
        private float EndTime;
        /// <summary>
        /// Offset above the target where the descent begins.
        /// </summary>
        Vector3 DownStartPos = new Vector3(0, 20, 0);
        /// <summary>
        /// Offset above the owner where the climb begins.
        /// </summary>
        Vector3 UpStartPos = new Vector3(0, 1, 0);
        private RaycastHit raycastHit;
        private PowerRocket.TableData tableData;
        private float UpdateTime_;
        private bool IsUp;
        private float DownSpeed;
        private Vector3 InitDownPos;
        private byte Lv;

        /// <summary>
        /// Resets phase, owner, target and timers, so the same object can be fired again; it must
        /// run before the rocket moves.
        /// </summary>
        public void Use(GameObject v_Owner, PowerRocket.TableData _Data, byte _Lv)
        {
            IsUp = true;
            tableData = _Data;
            Lv = _Lv;
            Owner = v_Owner.GetComponentInParent<CarController>();
            SoundMgr.Instance.PlayOnce(v_Owner, SoundMgr.eItemSound.Roket_Fire, AudioRolloffMode.Linear);
            Target_ = null;
            transform.position = Owner.transform.position + UpStartPos;

            ForwardDir = Constants.Vec3.Up;
            // Forward is not scaled here, so the climb covers one unit per physics step, for
            // example 50 units over the one-second Duration at a 0.02 s step.
            Forward = ForwardDir;
            transform.rotation = Quaternion.LookRotation(ForwardDir);

            gameObject.SetActive(true);
            EndTime     = 0.0f;
            UpdateTime_ = Time.time + 0.1f;

            IsMove = true;
        }
        private void UpFinish()
        {
            IsUp   = false;
            IsMove = false;
            
            // Hidden between phases; if no valid target is found it stays hidden with IsMove
            // false, so the rocket ends without exploding.
            gameObject.SetActive(false);

            // 타겟찾기
            Target_ = PlayerManager.Instance.GetPlayer(1);
            // A target equal to the owner is skipped.
            if(Target_ != null &&  Target_ != Owner)
            {
                Target_.ShowItemEffect(Owner);
                transform.position = Target_.transform.position + DownStartPos;

                StartDown();
            }
        }

        private void StartDown()
        {
            if (Target_ == null)
            {
                return;
            }

            SoundMgr.Instance.PlayOnce(Target_.gameObject, SoundMgr.eItemSound.Roket_Down, AudioRolloffMode.Linear);


            gameObject.SetActive(true);
            InitDownPos = Target_.transform.position - transform.position;
            ForwardDir = InitDownPos.normalized;
            // Initial aim only; FixedUpdate re-aims at the target every step of the descent.
            Forward = ForwardDir *  ShootSpeed_;
            transform.rotation = Quaternion.LookRotation(ForwardDir);

            EndTime     = 0.0f;
            UpdateTime_ = Time.time + 0.1f;

            IsMove = true;
        }

        /// <summary>
        /// Ends the rocket from either phase, and hides the warning marker when the stage UI
        /// exists.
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
            if (IsMove == false)
            {
                return;
            }

            if (IsUp)
            {
                // Inside FixedUpdate Time.deltaTime is the fixed step, so EndTime counts physics
                // time.
                EndTime += Time.deltaTime;
               
                if (EndTime > Duration)
                {
                    UpFinish();
                }
            }
            else  if (Target_ != null)
            {   
                // Aims one step ahead of the target by adding its velocity over that step.
                var  pMoveDir = Target_.transform.position + Target_.Velocity * Time.deltaTime - transform.position  ;
                ForwardDir    = pMoveDir.normalized;
                // Speed follows the target's speed but never drops below ShootSpeed_: a target at
                // 40 gives 2 units per step, one at 10 gives 0.5, raised to 1.
                Forward       = ForwardDir * Mathf.Max(Target_.RigidbodyVelocityMagnitude * 0.05f, ShootSpeed_);
                transform.rotation = Quaternion.LookRotation(ForwardDir);
            }

            // Applied in both phases, after any re-aim above.
            transform.position += Forward;
        }

        public void OnTriggerEnter(Collider other)
        {
             // 上昇状態なら当たらない
            if (IsUp == true)
            {
                return;
            }
           
            // 地面より上になった場合のバグ対策
            Vector3 pos = transform.position;
            // Casting from 3 units higher lets the ray still find the track when the rocket has
            // sunk slightly below its surface.
            pos.y += 3;

            if(Physics.Raycast(pos, Vector3.down, out raycastHit, 100, Constants.LayerMask.Track))
            {
                // The blast is shifted by a tenth of a second of the target's velocity and lifted
                // by AddGroundPos; Target_ is set whenever the descent is active.
                pos = raycastHit.point + Target_.Velocity * 0.1f + Constants.Vec3.AddGroundPos;
                var pExplosion = GameManager.Instance.RaceManager.EffectManager.Play(EffectType.PowerRocketExplosion, pos, Quaternion.identity, null, null);
            }
            else
            {
                // With no track below, the raised point is used instead of a ground hit.
                pos = pos + Target_.Velocity * 0.1f + Constants.Vec3.AddGroundPos;
                var pExplosion = GameManager.Instance.RaceManager.EffectManager.Play(EffectType.PowerRocketExplosion, pos, Quaternion.identity, null, null);
            }

            // The warning marker is hidden only when no player is within explosionRange of the
            // blast.
            if (PlayerManager.Instance.ExplosionRangeCheck(pos, tableData.explosionRange) == false && UISystem.uStage.UI != null)
            {
                UISystem.uStage.UI.DisplayWarningMarker(false);
            }

            // ロケット爆発
            if (GameManager.Instance != null && GameManager.Instance.IsMultiRaceItemHit(Owner))
            {
                // The last argument carries IsMultiRaceItemHit for the owner; it is false when
                // that check fails or GameManager is missing.
                PlayerManager.Instance.ExplosionPowerRocket(null, pos, tableData, Lv, true);
            }
            else
            {
                PlayerManager.Instance.ExplosionPowerRocket(null, pos, tableData, Lv, false);
            }

            Finish();

         }

    }
}
