using MyData.Data;

namespace Revolt3.Car
{
    /// <summary>
    /// One step (level) of a car part kind (operation, control or tire): its parts, what each costs to
    /// install, what it adds to the kind's stat, and the step that follows when all parts are in.
    /// </summary>
    public class BaseStep
    {
        public struct Part
        {
            public ePartsPostion PartsPosition;
            public int MaterialType;
            public int MaterialCost;
            public int CoinCost;
            public float StatValue;
        }

        private Part[] parts_;

        public int ID { get; private set; }
        public int Step { get; private set; }
        public int NextID { get; private set; }
        public int StepUpCost { get; private set; }
        public int MaxStepCount { get { return parts_.Length; } }

        private System.Func<int, BaseStep> load_;

        /// <summary>
        /// Level of the next step (0 if this is the last one).
        /// </summary>
        public int NextStep { get { return NextID == 0 || load_ == null ? 0 : load_( NextID ).Step; } }

        public BaseStep( int _id, int _step, int _nextID, int _stepUpCost, Part[] _parts )
        {
            ID = _id;
            Step = _step;
            NextID = _nextID;
            StepUpCost = _stepUpCost;
            parts_ = _parts;
        }

        public static BaseStep Operation( int _id )
        {
            RV3_CarOperationStepTable[] rows = DataManager.GetRV3_CarOperationStepTable_ID( _id );
            if( rows == null || rows.Length == 0 )
            {
                return Empty( _id );
            }
            Part[] parts = new Part[rows.Length];
            for( int i = 0; i < rows.Length; ++i )
            {
                parts[i] = new Part { PartsPosition = rows[i].PartsPosition, MaterialType = rows[i].MaterialType, MaterialCost = rows[i].MaterialCost, CoinCost = rows[i].CoinCost, StatValue = rows[i].StatValue };
            }
            BaseStep step = new BaseStep( _id, rows[0].Step, rows[0].NextID, rows[0].StepUpCost, parts );
            step.load_ = Operation;
            return step;
        }

        public static BaseStep Control( int _id )
        {
            RV3_CarControlStepTable[] rows = DataManager.GetRV3_CarControlStepTable_ID( _id );
            if( rows == null || rows.Length == 0 )
            {
                return Empty( _id );
            }
            Part[] parts = new Part[rows.Length];
            for( int i = 0; i < rows.Length; ++i )
            {
                parts[i] = new Part { PartsPosition = rows[i].PartsPosition, MaterialType = rows[i].MaterialType, MaterialCost = rows[i].MaterialCost, CoinCost = rows[i].CoinCost, StatValue = rows[i].StatValue };
            }
            BaseStep step = new BaseStep( _id, rows[0].Step, rows[0].NextID, rows[0].StepUpCost, parts );
            step.load_ = Control;
            return step;
        }

        public static BaseStep Tire( int _id )
        {
            RV3_CarTireStepTable[] rows = DataManager.GetRV3_CarTireStepTable_ID( _id );
            if( rows == null || rows.Length == 0 )
            {
                return Empty( _id );
            }
            Part[] parts = new Part[rows.Length];
            for( int i = 0; i < rows.Length; ++i )
            {
                parts[i] = new Part { PartsPosition = rows[i].PartsPosition, MaterialType = rows[i].MaterialType, MaterialCost = rows[i].MaterialCost, CoinCost = rows[i].CoinCost, StatValue = rows[i].StatValue };
            }
            BaseStep step = new BaseStep( _id, rows[0].Step, rows[0].NextID, rows[0].StepUpCost, parts );
            step.load_ = Tire;
            return step;
        }

        private static BaseStep Empty( int _id )
        {
            return new BaseStep( _id, 0, 0, 0, new Part[0] );
        }

        private bool TryGetPart( ePartsPostion _position, out Part _part )
        {
            for( int i = 0; i < parts_.Length; ++i )
            {
                if( parts_[i].PartsPosition == _position )
                {
                    _part = parts_[i];
                    return true;
                }
            }
            _part = new Part();
            return false;
        }

        public int GetCoinCost( ePartsPostion _position )
        {
            Part part;
            return TryGetPart( _position, out part ) ? part.CoinCost : 0;
        }

        public int GetMaterialCost( ePartsPostion _position )
        {
            Part part;
            return TryGetPart( _position, out part ) ? part.MaterialCost : 0;
        }

        public RV3_ItemTable GetMaterialType( ePartsPostion _position )
        {
            Part part;
            return TryGetPart( _position, out part ) ? DataManager.GetRV3_ItemTable( part.MaterialType ) : null;
        }

        /// <summary>
        /// True when the user holds enough of the material the part needs.
        /// </summary>
        public bool GetItemCountInfo( ePartsPostion _position )
        {
            Part part;
            if( TryGetPart( _position, out part ) == false )
            {
                return false;
            }
            return GameManager.Instance.UserData.GetInvenCount( part.MaterialType ) >= part.MaterialCost;
        }

        /// <summary>
        /// What this step adds to the stat: every part already passed (earlier steps, counted like this one)
        /// and the parts of this step that are installed (_installed[i] != 0 for the i-th part).
        /// </summary>
        public float GetStatValue( int[] _installed )
        {
            float perStep = 0f;
            float installed = 0f;
            for( int i = 0; i < parts_.Length; ++i )
            {
                perStep += parts_[i].StatValue;
                if( _installed != null && i < _installed.Length && _installed[i] != 0 )
                {
                    installed += parts_[i].StatValue;
                }
            }
            return perStep * ( Step > 0 ? Step - 1 : 0 ) + installed;
        }

        /// <summary>
        /// The last step reachable from this one.
        /// </summary>
        public BaseStep GetLastStep()
        {
            BaseStep step = this;
            int guard = 0;
            while( step.NextID != 0 && step.load_ != null && guard++ < 100 )
            {
                step = step.load_( step.NextID );
            }
            return step;
        }
    }
}
