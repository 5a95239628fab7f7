/*
 * Sets up a timed trigger area: InitData stores the owner, the table data and Lv, then Init
 * resizes the particles and the box collider from iceZoneScale and sets an expiry time. Update
 * turns the object off once that time has passed. Any other unshielded car that enters the trigger
 * is either reported through the multiplayer manager or slowed locally.
 */
using UnityEngine;
using Revolt3.Car;

namespace Revolt3.Race.Item
{
    public class IceZone : MonoBehaviour
    {
        [SerializeField]
        ParticleSystem[] attachedParticleSystem = new ParticleSystem[2];

        /// <summary>
        /// Paired by index with attachedParticleSystem; Init loops over exactly two entries, so
        /// both arrays need at least two elements.
        /// </summary>
        float[] baseScale = new float[] { 17.3f, 19.09f };

        Revolt3.Race.Item.IceBullet.TableData tableData_;
        CarController Owner;

        public bool IsActived;

        float VisibleTime;

        [SerializeField]
        BoxCollider Coll;
        byte Lv;
        public void Finish(){

            IsActived = false;

            gameObject.SetActive( false );
        }

        public void InitData(CarController _Owner, IceBullet.TableData _tableData, byte _Lv){

            Owner = _Owner;

            tableData_ = _tableData;

            Lv = _Lv;

            Init();
        
        }


        void Init(){

            IsActived = true;

            gameObject.SetActive( true );

            for( int i = 0; i < 2; i++ ){
                attachedParticleSystem[ i ].startSize = baseScale[ i ] * tableData_.iceZoneScale;
            }

            // Example: an iceZoneScale of 1.5 gives a box of 15 x 2 x 15.
            float difValue = 10.0f * tableData_.iceZoneScale;
            Coll.size = new Vector3( difValue, 2.0f, difValue );

            // This is an absolute time, so Update only has to compare it with Time.time each
            // frame.
            VisibleTime = Time.time + tableData_.iceZoneVisibleTime;

        }

        // Update is called once per frame
        void Update()
        {
            if( VisibleTime < Time.time ){

                Finish();
            }
        }

        public void OnTriggerEnter(Collider other)
        {
            CarController targetCar = other.GetComponentInParent<CarController>();
            // The placing car is never affected by its own zone.
            if ( Owner == targetCar ) return;

            // 効果時間中の車との当たり判定
            if ( targetCar != null && targetCar.UseShield == false ) {

                if (GameManager.Instance != null && GameManager.Instance.IsMultiRaceItemHit(Owner)){
                    Revolt3.Library.Singleton<Revolt3.Mode.MultiMgr>.Instance.SendRaceHitItemIceZone(targetCar.StartLineID,Lv);
                }else{
                    // The stop time, slow time and slow rate all come from the table data stored
                    // by InitData.
                    targetCar.SetMoveState(TorqueController.FactorType.IceZone, tableData_.stopTime, tableData_.SlowTime, tableData_.SlowRate ,false);
                }
            }

        }
    }

}
