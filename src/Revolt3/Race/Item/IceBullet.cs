/*
 * Fires an ice bullet from the owning car at a locked-on car, or with no target, using level
 * values from stat table item 7. It follows the same lifecycle as the other targetting items.
 * Activate grants one use, starts the targetting module with the level's range and subscribes to
 * the item controller's trigger events. Use resolves the target from replay data or the live
 * module and records its ranking for replay. It then passes the owner, target, the whole TableData
 * and the level to the ProjectileManager's ice bullet, and finally unsubscribes and stops
 * targetting.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Car;
using Revolt3.Library;
using Revolt3.Projectile;

namespace Revolt3.Race.Item
{
    public class IceBullet : Revolt3.Race.Item.Base
    {
        /// <summary>
        /// Filled from ItemStatValue1 to ItemStatValue9 in declaration order and handed whole to
        /// the ice bullet, so the slow and ice-zone values are only read there.
        /// </summary>
        public struct TableData
        {
            public float TargetRange;
            public float ShootAngle;
            public float ShootSpeed;
            public float Duration;
            public float stopTime;

            public float SlowTime;
            public float SlowRate;
            public float iceZoneVisibleTime;
            public float iceZoneScale;

        }

        /// <summary>
        /// Current level's values, replaced by each SetLevel call and left all zeros if the row was
        /// missing.
        /// </summary>
        private TableData data_;

        private Revolt3.Race.Item.TargettingModule targettingModule;
        private Revolt3.Car.CarController ownerCarCtrl_;

        /// <summary>
        /// Keeps the trigger handlers from being subscribed or unsubscribed twice.
        /// </summary>
        private bool IsLinkedDelegate;

        public IceBullet()
            : base()
        {
            Type = TYPE.IceBullet;
            // Loads the level 1 row, because SetLevel adds one to its argument.
            SetLevel( 0 );


            targettingModule = new Revolt3.Race.Item.TargettingModule();

            IsLinkedDelegate = false;
        }

        public override void SetLevel(byte _Lv)
        {
            // The argument is stored plus one, for example 0 becomes level 1, and that value is
            // both the table key and the level passed to the bullet.
            Lv_ = (byte)(_Lv + 1);

            // This table has no count column, so unlike the firework the count is set only by
            // Activate.
            data_ = SetData( Lv_ );

        }

        static public TableData SetData(byte _Lv)
        {
            // Item number 7 selects the ice bullet rows in the stat table.
            int ItemNum = 7;
            MyData.Data.RV3_ItemStatTable Data = MyData.Data.DataManager.GetRV3_ItemStatTable(ItemNum, _Lv);

            TableData Tmp = new TableData();

            if ( Data == null )
            {
                Debug.LogError("!!! IceBullet : Table Load failed(Lv = " + _Lv );
                // A missing row returns the default struct, so range, speed and every timing are
                // zero.
                return Tmp;
            }

            Tmp.TargetRange		= Data.ItemStatValue1;
            Tmp.ShootAngle		= Data.ItemStatValue2;
            Tmp.ShootSpeed		= Data.ItemStatValue3;
            Tmp.Duration		= Data.ItemStatValue4;
            Tmp.stopTime        = Data.ItemStatValue5;

            Tmp.SlowTime              = Data.ItemStatValue6;
            Tmp.SlowRate              = Data.ItemStatValue7;
            Tmp.iceZoneVisibleTime    = Data.ItemStatValue8;
            Tmp.iceZoneScale          = Data.ItemStatValue9;

            return Tmp;
        }

        public override void Use()
        {
            if (IsUsable == false) return;

            Count--;

            // Cached for the replay target lookup and the replay event recorded below.
            ownerCarCtrl_ = Owner.GetComponent<CarController>();

            SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.Iceball_Fire, AudioRolloffMode.Linear);

            Count--;

            GameObject targetObj = null;

            // During replay the target object is found from the ranking stored when the shot was
            // recorded.
            if(Revolt3.ReplayMgr.Ins.State == Revolt3.ReplayMgr.STATE.Replay){
                //リプレイ再生中はリプレイデータからターゲットを変更する
                targetObj = Revolt3.Library.Singleton<PlayerManager>.Instance.GetPlayerObj(ownerCarCtrl_.GetReplayItemTarget());
            }
            else{
                if (targettingModule.Target != null)
                {
                    targetObj = targettingModule.Target;
                }

                if (targetObj != null)
                {
                    sbyte RecoveryRanking;
                    // The target's race ranking is narrowed to sbyte to fit the replay item event.
                    RecoveryRanking = (sbyte)targetObj.GetComponent<CarController>().RaceInfo.Ranking;

                    //入ってきたときにもターゲットのランキングを保存して
                    //リプレイで再現させる
                    ownerCarCtrl_.SetReplayItemEvent(RecoveryRanking);
                }
                else
                {
                    // Records -1 so that replay reproduces a shot with no target.
                    ownerCarCtrl_.SetReplayItemEvent(-1);
                }
            }

            // Target resolution and replay recording happen before this check, so the replay event
            // is written even when no manager exists.
            if ( Revolt3.GameManager.Instance.RaceManager.ProjectileManager != null )  
            {
                ProjectileManager projectileManager = Revolt3.GameManager.Instance.RaceManager.ProjectileManager;
                // The target may be null here, and the bullet receives the whole table rather than
                // separate values.
                projectileManager.GetIceBullet().Use(Owner, targetObj, data_, Lv_);
            }

            SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.Iceball_Fire, AudioRolloffMode.Linear);

            // Unsubscribing after use keeps later trigger contacts from touching the spent item's
            // targetting.
            ReleaseDelegate();

            targettingModule.Stop();
        }

        /// <summary>
        /// True only when a target is locked and it is controlled by AI; with no target it returns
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
            // Clears targetting and unsubscribes in addition to the base reset; Restart runs this
            // same path.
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

            // Every activation gives one use.
            Count = 1;

            // Reads the range from data_, so the level must be set before activation.
            targettingModule.Init(Owner, data_.TargetRange);


            // Assigned before RegistDelegate because the subscription goes through this
            // controller.
            itemController = ItemController;

            RegistDelegate();

        }

        public GameObject GetTarget()
        {
            return targettingModule.Target;
        }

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

            // Enter and Stay mark the collider as in range, Exit marks it out of range, and all
            // three do nothing while the item is unusable.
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
