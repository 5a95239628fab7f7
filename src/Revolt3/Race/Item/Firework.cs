/*
 * Fires a firework projectile from the owning car, homing on a locked-on car when there is one and
 * arcing forward otherwise. Activate sets the count to one, starts the targetting module with the
 * level's range, and subscribes to the item controller's trigger events, which feed contacts into
 * that module. Use then takes a projectile from the ProjectileManager and resolves the target,
 * either from replay data or from the live module, recording the target's ranking while not
 * replaying. It pairs a move strategy with a Bomb payload, then unsubscribes and stops targetting.
 * Per-level values come from stat table item 1.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Car;
using Revolt3.Library;
using Revolt3.Projectile;

namespace Revolt3.Race.Item
{
    public class Firework : Revolt3.Race.Item.Base
    {
        /// <summary>
        /// Fields are filled in declaration order from ItemStatValue1 to ItemStatValue9 of the
        /// level's row.
        /// </summary>
        public struct TableData
        {
            public float TargetRange;
            public float Bound;
            public float ShootAngle;
            public float ShootSpeed;
            public float Duration;
            public float ExplosionRange;
            public float ExplosionPower;
            public float StopTime;
            public int Count;
        }

        /// <summary>
        /// Holds the current level's values, replaced on every SetLevel call; all zeros if the
        /// table row was missing.
        /// </summary>
        private TableData data_;

        private Revolt3.Race.Item.TargettingModule targettingModule;
        private Revolt3.Car.CarController ownerCarCtrl_;

        /// <summary>
        /// Guards RegistDelegate and ReleaseDelegate so the trigger handlers are never added or
        /// removed twice from the item controller.
        /// </summary>
        private bool IsLinkedDelegate;

        public Firework()
            : base()
        {
            Type = TYPE.FireWork;
            // SetLevel adds one, so this loads the level 1 row.
            SetLevel( 0 );


            targettingModule = new Revolt3.Race.Item.TargettingModule();

            IsLinkedDelegate = false;
        }

        public override void SetLevel(byte _Lv)
        {
            // The stored level is one above the argument, for example SetLevel(0) gives Lv_ 1;
            // that value is both the table key and the level handed to the Bomb.
            Lv_ = (byte)( _Lv + 1);

            data_ = SetData( Lv_ );

            // Activate later overwrites this with 1, so the table count only holds until
            // activation.
            Count = data_.Count;
        }

        static public TableData SetData(byte _Lv)
        {
            // Item number 1 selects the firework rows in the stat table.
            int ItemNum = 1;
            MyData.Data.RV3_ItemStatTable Data = MyData.Data.DataManager.GetRV3_ItemStatTable(ItemNum, _Lv);

            TableData Tmp = new TableData();

            if ( Data == null )
            {
                Debug.LogError("!!! FireWork : Table Load failed(Lv = " + _Lv );
                // A missing row yields the default struct, so every range, speed and the count are
                // zero.
                return Tmp;
            }

            Tmp.TargetRange		    = Data.ItemStatValue1;
            Tmp.Bound		        = Data.ItemStatValue2;
            Tmp.ShootAngle		    = Data.ItemStatValue3;
            Tmp.ShootSpeed		    = Data.ItemStatValue4;
            Tmp.Duration		    = Data.ItemStatValue5;
            Tmp.ExplosionRange      = Data.ItemStatValue6;
            Tmp.ExplosionPower      = Data.ItemStatValue7;
            Tmp.StopTime            = Data.ItemStatValue8;
            // The ninth stat is a float and is truncated toward zero, for example 2.9 becomes 2.
            Tmp.Count               = (int)Data.ItemStatValue9;

            return Tmp;
        }

        public override void Use()
        {
            if (IsUsable == false) return;


            // Cached for the replay calls below, which read and write the owner's recorded item
            // target.
            ownerCarCtrl_ = Owner.GetComponent<CarController>();

            SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.Firework_Fire, AudioRolloffMode.Linear);


            Count--;
            
            // Unsubscribing before launch stops later trigger contacts from changing the target
            // once the item is spent.
            ReleaseDelegate();


            // Without a ProjectileManager nothing is launched, though the count has already
            // dropped and the sound has played.
            if ( Revolt3.GameManager.Instance.RaceManager.ProjectileManager != null )
            {
                Revolt3.Projectile.Projectile projectile = Revolt3.GameManager.Instance.RaceManager.ProjectileManager.Get(TYPE.FireWork);

                Transform targetTransform = null;
                MoveStrategy moveStrategy = null;



                // During replay the target is looked up from the recorded ranking instead of the
                // live targetting module.
                if(Revolt3.ReplayMgr.Ins.State == Revolt3.ReplayMgr.STATE.Replay){
                    targetTransform = Revolt3.Library.Singleton<PlayerManager>.Instance.GetPlayerTransform(ownerCarCtrl_.GetReplayItemTarget());
                }
                else{
                    if (targettingModule.Target != null)
                    {
                        targetTransform = targettingModule.Target.transform;
                    }

                    if (targetTransform != null)
                    {
                            sbyte RecoveryRanking;
                            // The target's race ranking is narrowed to sbyte so it can be stored
                            // as the replay item event.
                            RecoveryRanking = (sbyte)(targetTransform.GetComponent<CarController>().RaceInfo.Ranking);
    
                            //入ってきたときにもターゲットのランキングを保存して
                            //リプレイで再現させる
                            ownerCarCtrl_.SetReplayItemEvent(RecoveryRanking);
                    }
                    else{
                        // A value of -1 records that the shot had no target.
                        ownerCarCtrl_.SetReplayItemEvent(-1);
                    }
                }


                // With no target the projectile follows a parabola using the bound value, gets no
                // target transform and uses the non-target explosion effect.
                if (targetTransform == null)
                {
                    moveStrategy = new Parabola(data_.ShootAngle, data_.ShootSpeed , data_.Bound);
                    projectile.Initialize(Type, Revolt3.Projectile.Projectile.ShootPos.Forward, data_.Duration, moveStrategy, Owner.transform, null, Effect.EffectType.FireWorkExplosionNoneTarget, new Bomb(projectile.gameObject, Lv_, data_.ExplosionRange, data_.ExplosionPower, data_.StopTime));

                }
                else
                {
                    // The homing strategy gets a tenth of the table speed, for example a
                    // ShootSpeed of 50 becomes 5.
                    moveStrategy = new FollowTarget(data_.ShootAngle, data_.ShootSpeed/10.0f);
                    projectile.Initialize(Type, Revolt3.Projectile.Projectile.ShootPos.Forward, data_.Duration, moveStrategy, Owner.transform, targetTransform, Effect.EffectType.FireworkExplosion, new Bomb(projectile.gameObject, Lv_, data_.ExplosionRange, data_.ExplosionPower, data_.StopTime));
                }

                // 発射エフェクト
                Revolt3.GameManager.Instance.RaceManager.EffectManager.Play(Revolt3.Effect.EffectType.FireworkReady, Vector3.zero, Quaternion.identity, projectile.transform);
            }

            // Targetting stops after firing whether or not a projectile was created.
            targettingModule.Stop();
        }

        /// <summary>
        /// Returns true only when a target is locked and that car is AI-controlled; no target gives
        /// false.
        /// </summary>
        public bool GetAIDelay()
        {

            if (GetTarget() == null) return false;

            CarController targetCarCtrl = GetTarget().GetComponent<CarController>();

            if (targetCarCtrl.ControlType == CarInfo.Control.AI) return true;

            return false;

        }

        public override void Reset()
        {
            // Besides the base reset, this clears targetting and unsubscribes from the triggers;
            // Restart does the same.
            base.Reset();
            targettingModule.Stop();
            ReleaseDelegate();
        }
        public override void Restart()
        {
            Reset();
        }
        public override void Activate(ItemController ItemController)
        {
            base.Activate(ItemController);

            // Each activation grants exactly one use, whatever the table count is.
            Count = 1;

            // The range comes from data_, so SetLevel must run before Activate for the level's
            // range to apply.
            targettingModule.Init(Owner, data_.TargetRange);


            // Must be assigned before RegistDelegate, which subscribes to this controller's
            // events.
            itemController = ItemController;

            RegistDelegate();

        }

        public GameObject GetTarget()
        {
            return targettingModule.Target;
        }

        /// <summary>
        /// Lets a multiplayer caller impose a target directly instead of relying on trigger
        /// contacts.
        /// </summary>
        public void SetTargetInMulti(GameObject _Target)
        {
            targettingModule.SetTargetInMulti( _Target );
        }

        void RegistDelegate()
           {
            if (IsLinkedDelegate) return;

            IsLinkedDelegate = true;

            itemController.onTriggerEnterDelegate += OnTriggerEnter;
            itemController.onTriggerStayDelegate += OnTriggerStay;
            itemController.onTriggerExitDelegate += OnTriggerExit;
        }

        void ReleaseDelegate()
           {
            if (IsLinkedDelegate == false) return;

            IsLinkedDelegate = false;

            itemController.onTriggerEnterDelegate -= OnTriggerEnter;
            itemController.onTriggerStayDelegate -= OnTriggerStay;
            itemController.onTriggerExitDelegate -= OnTriggerExit;
        }

        public void OnTriggerEnter(Collider other)
           {
            //まだ誰にも取られていない場合通過する
            if (IsUsable == false) return;

            // Enter and Stay both report the collider as in range, Exit reports it as out of
            // range; all three are ignored while the item is not usable.
            targettingModule.TriggerHandling(other.gameObject, true);
        }

        public void OnTriggerStay(Collider other)
           {
            //まだ誰にも取られていない場合通過する
            if (IsUsable == false) return;

            targettingModule.TriggerHandling(other.gameObject, true);
        }

        public void OnTriggerExit(Collider other)
           {
            //まだ誰にも取られていない場合通過する
            if (IsUsable == false) return;

            targettingModule.TriggerHandling(other.gameObject, false);
        }
    }
}
