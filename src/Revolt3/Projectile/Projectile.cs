/*
 * Runs a generic item projectile whose motion and hit effect are plugged in. Initialize places it
 * at an offset in the owner's local space and hands itself to a MoveStrategy, which FixedUpdate
 * runs each physics step until the duration elapses. Hits on car collider boxes go to
 * AffectToOthers, which applies the Affect and, except for Butter, ends the projectile. Release
 * runs once per launch, guarded by IsActived. It tears down the strategy, plays the bomb effect
 * and returns the projectile to the ProjectileManager.
 */
namespace Revolt3.Projectile
{
    using Revolt3.Car;
    using Revolt3.Effect;
    using Revolt3.Race.Item;
    using UnityEngine;

    public class Projectile : MonoBehaviour
    {
        [HideInInspector]
        public Base.TYPE ItemType = Base.TYPE.None;

        [HideInInspector]
        public bool IsActived;

        [HideInInspector]
        public int ItemLv = 1;

        public enum ShootPos
        {
            Forward = 0,
            Backward,
        }

        private float duration;

        private float elapsedTime;

        private GameObject owner;
        private CarController target_;

        /* =====[ meta info ]===== */
        private MoveStrategy       moveStrategy;

        /* =====[ event on explosion ]===== */
        private EffectType            bombEffectType;
        private Affect      affect;

        public Rigidbody attachedRigidbody { get; private set; }

        private void Awake()
        {
            attachedRigidbody = GetComponent<Rigidbody>();
        }

        /// <summary>
        /// Offsets are applied with Translate in the owner's local space, so front means 3 up and 3
        /// ahead, and back means 1 up and 3 behind.
        /// </summary>
        private Vector3 frontShootPos  = new Vector3( 0 , 3 , 3 );
        private Vector3 backShootPos   = new Vector3( 0 , 1 , -3 );

        public void Initialize(Base.TYPE type,ShootPos shootPos, float _duration,MoveStrategy moveStrategy, Transform ownerTransform,Transform target, EffectType _bombEffectType, Affect _affect)
        {
            Vector3 pos;

            if (shootPos == ShootPos.Forward)
            {
                pos = frontShootPos;
            }
            else
            {
                pos = backShootPos;
            }

            Initialize(type, pos, _duration, moveStrategy, ownerTransform, target, _bombEffectType, _affect);
        }

        public delegate void dOnTriggerEnter(Collider collider);

        public delegate void dOnColliisionEnter(Collision collision);

        public delegate void dOnCollisionExit(Collision collision);

        public void Initialize(Base.TYPE type,Vector3 shootPos, float _duration, MoveStrategy moveStrategy, Transform ownerTransform,
            Transform _target, EffectType _bombEffectType,  Affect _affect)
        {
            ItemType = type;
            IsActived     = true;
            duration      = _duration;
            bombEffectType = _bombEffectType;
            owner         = ownerTransform.gameObject;
            elapsedTime   = 0f;

            transform.position= ownerTransform.position;
            transform.rotation = ownerTransform.rotation;

            // Offsets the projectile relative to the owner's position and rotation that were just
            // copied.
            transform.Translate(shootPos);
            gameObject.SetActive(true);


            // A null strategy leaves moveStrategy as it was; after a Release that is null, so the
            // projectile does not move.
            if (moveStrategy != null)
            {
                this.moveStrategy = moveStrategy;
                this.moveStrategy.Initialize(this, _target, duration);
            }

            // A null _affect keeps the affect from an earlier launch. A hit needs some affect to
            // have been set.
            if(_affect != null )
            {
                affect = _affect;
            }
        }

        private void FixedUpdate()
        {
            // After the elapsed time reaches the duration, this check skips all work, so Release
            // is triggered only once by the timer. For a duration of 1 at a 0.02 s step, the
            // strategy runs about 50 times. A duration of zero or less never runs it or times out.
            if (elapsedTime < duration)
            {
                if (gameObject.activeInHierarchy && moveStrategy != null)
                {
                    moveStrategy.Run(Time.fixedDeltaTime);
                }

                elapsedTime += Time.fixedDeltaTime;

                if (elapsedTime >= duration)
                {
                    Release();
                }
            }
        }

        private void OnCollisionEnter(Collision collision)
        {
            // 非初期化,非表示時には処理しない
            if ( IsActived == false )
            {
                return;
            }

            if (collision.gameObject.layer == Constants.Layer.CarColliderBox)
            {
                var CarCtrl = collision.gameObject.GetComponent<CarTriggerEvent>().CarControl;
                GameObject target = CarCtrl.gameObject;

                // 自分に当たったら必要ない
                if (target != owner)
                {
                    // The owner is also filtered in AffectToOthers; the trigger path relies on
                    // that check alone.
                    AffectToOthers(target);
                }
            }
        }

        private void OnCollisionExit(Collision collision)
        {
            // 非初期化,非表示時には処理しない
            if (IsActived == false)
            {
                return;
            }
        }

        private void OnTriggerEnter(Collider collider)
        {
            // 非初期化,非表示時には処理しない
            if (IsActived == false)
            {
                return;
            }

            if (collider.gameObject.layer == Constants.Layer.CarColliderBox)
            {
                var CarCtrl = collider.gameObject.GetComponent<CarTriggerEvent>().CarControl;
                GameObject target = CarCtrl.gameObject;
                AffectToOthers(target);
            }
        }

        private void Release()
        {
            if (IsActived == false)
            {
                return;
            }

            // Cleared first so that hit and timer paths arriving later return early.
            IsActived = false;

            

            #region preDestory
            if (moveStrategy != null)
            {
                moveStrategy.Release();
            }

            moveStrategy = null;

            StopCoroutine("Move");
            #endregion

            if (bombEffectType != EffectType.None)
            {
                // The effect is played unparented at the final position, so it outlives the
                // projectile.
                GameManager.Instance.RaceManager.EffectManager.Play(bombEffectType, transform.position, Quaternion.identity, null, null);
            }

            if (GameManager.Instance.RaceManager.ProjectileManager != null)
            {
                GameManager.Instance.RaceManager.ProjectileManager.Release(this);
            }
        }

        public void AffectToOthers(GameObject _targetObject)
        {
            if (_targetObject == owner)
            {
                return;
            }

            if( IsActived == false )
            {
                return;
            }

            // The owner is set on each call because the affect may be carried over between
            // launches.
            affect.SetOwner(owner);
            affect.Execute(_targetObject);

            // バターだけ効果範囲で処理するので別処理
            if (ItemType != Base.TYPE.Butter)
            {
                Release();
            }
        }

    }
}
