/*
 * Holds the replay logs for one car: a separate list for each recorded event kind, plus the
 * identity needed to rebuild that car. The constructor creates every list, so none of them is null
 * after construction. Clear empties the logs but keeps the car identity. Player sets and AI sets
 * store different identity fields: a car table for the player, an AI index and setting for an AI
 * car.
 */
namespace Revolt3.Replay
{
    using System.Collections.Generic;

    using Revolt3.Car;

    public class ReplaySet
    {
        public List<MoveRecorder> moveRec_ = null;      //!< 移動データログ
        public List<FlipRecorder> flipRec_ = null;      //!< FLIPデータログ
        public List<ItemGetRecorder> itemGetRec_ = null;//!< アイテム取得データログ
        public List<ItemEventRecorder> itemEventRec_ = null;    //!< アイテムイベントデータログ
        public List<NitroRecorder> nitroRec_ = null;    //!< NITROデータログ
        public List<CarEventRecorder_Explosion> explosionRec_ = null;   //!< 爆発データログ
        //! MoveStateデータログ
        public List<CarEventRecorder_SetMoveState> moveStateRec_ = null;
        public List<CarEventRecorder_Freeze> freezeRec_ = null; //!< フリージングデータログ
        public List<CarEventRecorder_StopMove> stopMoveRec_ = null; //!< ベクター移動停止データログ

        public CarTableData carTable_ = null;           //!< プレイヤー車のデータ
        public bool isPlayer_;                          //!< プレイヤー車どうかのフラグ
        public int aiCarIndex_;                         //!< AIカーのタイプ
        public int aiCarSetting;
        public int startBoosterType_ = 0;
        public bool IsPlaying_ = false;                 //!< リプレイムービー制御のタイマーは再生中か

        /// <summary>
        /// For a player car only the table is kept, and the AI index and setting stay 0. For an AI
        /// car the table is dropped, so carTable_ stays null and GetCarTableData returns null. For
        /// example, ReplaySet(t, false, 3, 1) gives carTable_ null, aiCarIndex_ 3 and aiCarSetting
        /// 1.
        /// </summary>
        public ReplaySet(CarTableData _table, bool _isPlayer, int _aiCarIndex = 0, int _aiCarSetting = 0){
            IsPlaying_ = false;
            moveRec_ = new List<MoveRecorder>();
            flipRec_ = new List<FlipRecorder>();
            itemGetRec_ = new List<ItemGetRecorder>();
            itemEventRec_ = new List<ItemEventRecorder>();
            nitroRec_ = new List<NitroRecorder>();
            explosionRec_ = new List<CarEventRecorder_Explosion>();
            moveStateRec_ = new List<CarEventRecorder_SetMoveState>();
            freezeRec_ = new List<CarEventRecorder_Freeze>();
            stopMoveRec_ = new List<CarEventRecorder_StopMove>();

            if(_isPlayer){
                carTable_ = _table;
            }else{
                aiCarIndex_ = _aiCarIndex;
                aiCarSetting = _aiCarSetting;
            }
            isPlayer_ = _isPlayer;
        }

        //! 車のテーブルデータの取得
        public CarTableData GetCarTableData(){
            return carTable_;
        }

        //! データのクリア
        public void Clear(){ 
            moveRec_.Clear();
            flipRec_.Clear();
            itemGetRec_.Clear();
            itemEventRec_.Clear();
            nitroRec_.Clear();
            explosionRec_.Clear();
            moveStateRec_.Clear();
            freezeRec_.Clear();
            stopMoveRec_.Clear();
        }
    }
}
