/*
 * Launches a shock wave that travels straight ahead from a car, bounces off walls and pushes every
 * car it passes through. Use aligns it with the owner and sets a per-step displacement.
 * FixedUpdate moves it, turns it on walls and keeps it on the track until shotTime runs out and
 * Finish hides it. OnTriggerEnter never ends the wave, so several cars can be hit on one launch.
 */
namespace Revolt3.Projectile
{
    using UnityEngine;
    using Revolt3.Mode;
    using Revolt3.Effect;
    using Revolt3.Library;
    using Revolt3.Race.Item;
    using Revolt3.Car;

    public class P_ShockWave : MonoBehaviour
    {
        private Vector3 Forward;
        private Vector3 ForwardDir;
        private float ForwardMagnitude;
        private float Dis;
        private float MaxDis;
        private Vector3 BeforePos;
        private CarController Owner;
        [HideInInspector]
        public bool IsMove;
        AudioSource AS;
        ShockWave.TableData data_;
        private byte Lv;
        private float EndTime;
        private RaycastHit raycastHit;

        public void Use(GameObject v_Owner, ShockWave.TableData _data, byte _Lv)
        {
            data_ = _data;
            Lv = _Lv;
            gameObject.SetActive(true);
            Owner = v_Owner.GetComponentInParent<CarController>();
            transform.position = Owner.transform.position;
            transform.rotation = Owner.transform.rotation;
                       
            // Forward is added once per physics step, so shotSpeed is in units per step.
            Forward         = Owner.transform.forward * data_.shotSpeed;
            ForwardDir      = Owner.transform.forward; 
            // The step length is kept as the wall ray's range, so the ray checks exactly the
            // distance the next move would cover.
            ForwardMagnitude = Forward.magnitude;
            EndTime = 0.0f;

            if (IsMove == false)
            {
                IsMove = true;
            }
        }

        public void Finish()
        {
            if (UISystem.uStage.UI != null)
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

            EndTime += Time.deltaTime;

            if (EndTime > data_.shotTime)
            {
                Finish();
            }

            if (Physics.Raycast(transform.position,ForwardDir,out raycastHit,ForwardMagnitude,Constants.LayerMask.Wall))
            {
                // On a wall ahead the wave turns instead of moving this step. It slerps 90 percent
                // of the way to the mirror direction. For Forward (1,0,1) against normal (-1,0,0),
                // the reflection is (-1,0,1), and the new heading lies 81 of the 90 degrees toward
                // it with length about 1.41.
                Vector3 Out = Vector3.Reflect(Forward, raycastHit.normal);
                Forward = Vector3.Slerp(Forward, Out,0.9f);
                ForwardDir = Forward.normalized;
                ForwardMagnitude = Forward.magnitude;
                transform.rotation = Quaternion.LookRotation(Forward);
            }
            else
            {
                transform.position += Forward;
            }

            Vector3 pos = transform.position;
            pos.y += 3;
            
            // Snaps the wave onto the Track layer, starting 3 units above so that a surface just
            // above the wave is still found.
            if(Physics.Raycast(pos,Vector3.down,out raycastHit,100,Constants.LayerMask.Track))
            {
                transform.position = raycastHit.point;
            }
        }

        public void OnTriggerEnter(Collider other)
        {
            var GOCC = other.GetComponentInParent<CarController>();

            // 車の無駄な衝突判定検知
            if (Owner == GOCC)
            {
                return;
            }

            if (GOCC != null)
            {

                if (GameManager.Instance != null && GameManager.Instance.IsMultiRaceItemHit(Owner))
                {
                    // Blends the wave and collider positions with t = 0.8, leaning toward the
                    // collider, and subtracts the victim's position so the server receives a point
                    // relative to the victim's car.
                    Vector3 pos = Vector3.Slerp(transform.position, other.transform.position, 0.8f) - GOCC.Position;
                    MultiMgr.Instance.SendRaceHitItemShockWave(GOCC.StartLineID,pos, Lv);
                }
                else if (GOCC.UseShield == false)
                {
                    // 당한 사람 기준의 폭파 지점
                    Vector3 pos = Vector3.Slerp(transform.position, other.transform.position, 0.8f);

                    // The explosion is applied at the blended point, then the stop and slow
                    // factors are applied. The wave keeps going afterwards.
                    GOCC.Explosion(data_.explosionPower, pos, data_.explosionRange, data_.explosionUpward, false);
                    GOCC.SetMoveState( TorqueController.FactorType.ShockWave,data_.stopTime, data_.SlowTime, data_.SlowRate, false);
                    SoundMgr.Instance.PlayOnce(GOCC.gameObject, SoundMgr.eItemSound.Shoke_Boom, AudioRolloffMode.Linear);
                                    
                }
                else
                {
                    GameManager.Instance.RaceManager.EffectManager.Play(EffectType.ShieldExplosion, Vector3.up, Quaternion.identity, GOCC.transform, null);
                }
                
                
            }
        }

    }
}
