using MyData.Data;

namespace Revolt3.Car
{
    /// <summary>
    /// One step (level) of a car part kind (operation, control or tire): its parts, what each costs to
    /// install, what it adds to the kind's stat, and the step that follows when all parts are in.
    /// </summary>
    public class BaseStep
    {
        /// <summary>
        /// One row of a step table: a part of the step (the step's own columns repeat on every row).
        /// </summary>
        public struct Part
        {
            public int Step;
            public int NextID;
            public int StepUpCost;
            public ePartsPostion PartsPosition;
            public int MaterialType;
            public int MaterialCost;
            public int CoinCost;
            public float StatValue;

            public Part( int _step, int _nextID, int _stepUpCost, ePartsPostion _position, int _materialType, int _materialCost, int _coinCost, float _statValue )
            {
                Step = _step;
                NextID = _nextID;
                StepUpCost = _stepUpCost;
                PartsPosition = _position;
                MaterialType = _materialType;
                MaterialCost = _materialCost;
                CoinCost = _coinCost;
                StatValue = _statValue;
            }
        }

        private Part[] parts_;

        public int ID { get; private set; }
        public int Step { get; private set; }
        public int NextID { get; private set; }
        public int StepUpCost { get; private set; }
        /// <summary>
        /// The parts a step-up needs: all but the jump part (the parts popup's fourth slot, PartsPosition 4), which the
        /// popup, uAllInstall and uUpgrade leave out of the count.
        /// </summary>
        public int MaxStepCount { get { return System.Array.FindAll( parts_, p => ( int )p.PartsPosition != JumpPosition ).Length; } }

        public const int JumpPosition = 4;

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
            return Build( _id, DataManager.GetRV3_CarOperationStepTable_ID( _id ), Operation,
                          r => new Part( r.Step, r.NextID, r.StepUpCost, r.PartsPosition, r.MaterialType, r.MaterialCost, r.CoinCost, r.StatValue ) );
        }

        public static BaseStep Control( int _id )
        {
            return Build( _id, DataManager.GetRV3_CarControlStepTable_ID( _id ), Control,
                          r => new Part( r.Step, r.NextID, r.StepUpCost, r.PartsPosition, r.MaterialType, r.MaterialCost, r.CoinCost, r.StatValue ) );
        }

        public static BaseStep Tire( int _id )
        {
            return Build( _id, DataManager.GetRV3_CarTireStepTable_ID( _id ), Tire,
                          r => new Part( r.Step, r.NextID, r.StepUpCost, r.PartsPosition, r.MaterialType, r.MaterialCost, r.CoinCost, r.StatValue ) );
        }

        // The step _id of one kind from its table rows (the three tables have the same columns but no
        // common type); _load reads the kind's next steps.
        private static BaseStep Build<T>( int _id, T[] _rows, System.Func<int, BaseStep> _load, System.Converter<T, Part> _toPart )
        {
            if( _rows == null || _rows.Length == 0 )
            {
                return Empty( _id );
            }
            Part[] parts = System.Array.ConvertAll( _rows, _toPart );
            BaseStep step = new BaseStep( _id, parts[0].Step, parts[0].NextID, parts[0].StepUpCost, parts );
            step.load_ = _load;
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
