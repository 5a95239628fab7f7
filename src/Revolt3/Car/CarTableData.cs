using Boomlagoon.JSON;
using MyData.Data;
using UnityEngine;

namespace Revolt3.Car
{
    /// <summary>
    /// One car as the user owns it (or as a table default): its joint/body/decal/upgrade rows, the step of
    /// each part kind with the parts installed in it, the paint and decals, and the stats all that gives.
    /// </summary>
    public class CarTableData
    {
        private const int PartsPerStep = 4;
        private const float UpgradeStatRate = 0.05f;

        public int CarJointID { get; private set; }
        public int jointid { get { return CarJointID; } }

        public RV3_CarJointTable JointTable { get; private set; }
        public RV3_CarBodyTable BodyTable { get; private set; }
        public RV3_CarDecalGroupTable DecalGroupTable { get; private set; }
        public RV3_CarUpgradeTable UpgradeTable { get; private set; }

        private int operationLV_;
        private int controlLV_;
        private int tireLV_;
        private int upgradeLV_;

        public int[] operationStep = new int[PartsPerStep];
        public int[] controlStep = new int[PartsPerStep];
        public int[] tireStep = new int[PartsPerStep];

        public int BodyDecalSlot;
        public int[][] paintInfo = { new int[4], new int[4], new int[4] };
        public int[] decalBuyInfo = new int[0];
        public int useQty;
        public bool NewCar_;

        public BaseStep OperationStepData { get; private set; }
        public BaseStep ControlStepData { get; private set; }
        public BaseStep TireStepData { get; private set; }

        public CarTableData( RV3_CarJointTable _jointTable )
        {
            SetJoint( _jointTable );
            OperationLV = _jointTable != null ? _jointTable.OperationStepID : 0;
            ControlLV = _jointTable != null ? _jointTable.ControlStepID : 0;
            TireLV = _jointTable != null ? _jointTable.TireStepID : 0;
            UpgradeLV = _jointTable != null ? _jointTable.UpgradeLV : 0;
        }

        public CarTableData( CarParts _parts )
            : this( DataManager.GetRV3_CarJointTable( _parts.jointid ) )
        {
            if( _parts.operationLevel > 0 ) OperationLV = _parts.operationLevel;
            if( _parts.controlLevel > 0 ) ControlLV = _parts.controlLevel;
            if( _parts.tireLevel > 0 ) TireLV = _parts.tireLevel;
            if( _parts.upgradeLevel > 0 ) UpgradeLV = _parts.upgradeLevel;
            BodyDecalSlot = _parts.decalSlot;
            if( _parts.paintInfo != null ) paintInfo = _parts.paintInfo;
            if( _parts.decalBuyInfo != null ) decalBuyInfo = _parts.decalBuyInfo;
        }

        public CarTableData( JSONObject _json )
            : this( DataManager.GetRV3_CarJointTable( (int)_json.GetNumber( "id" ) ) )
        {
            ResetData( _json );
        }

        private void SetJoint( RV3_CarJointTable _jointTable )
        {
            JointTable = _jointTable;
            if( _jointTable == null )
            {
                return;
            }
            CarJointID = _jointTable.ID;
            BodyTable = DataManager.GetRV3_CarBodyTable( _jointTable.BodyID );
            if( BodyTable != null )
            {
                DecalGroupTable = DataManager.GetRV3_CarDecalGroupTable( BodyTable.DecalGroup );
            }
        }

        #region levels
        public int OperationLV
        {
            get { return operationLV_; }
            set { operationLV_ = value; OperationStepData = BaseStep.Operation( value ); }
        }

        public int ControlLV
        {
            get { return controlLV_; }
            set { controlLV_ = value; ControlStepData = BaseStep.Control( value ); }
        }

        public int TireLV
        {
            get { return tireLV_; }
            set { tireLV_ = value; TireStepData = BaseStep.Tire( value ); }
        }

        public int UpgradeLV
        {
            get { return upgradeLV_; }
            set { upgradeLV_ = value; UpgradeTable = DataManager.GetRV3_CarUpgradeTable( value ); }
        }

        public int operationLevel { get { return OperationLV; } }
        public int controlLevel { get { return ControlLV; } }
        public int tireLevel { get { return TireLV; } }
        #endregion

        #region json
        /// <summary>
        /// Takes the car's state from the server's inventory_cars_parts entry.
        /// </summary>
        public void ResetData( JSONObject _json )
        {
            if( _json.ContainsKey( "operation" ) ) OperationLV = (int)_json.GetNumber( "operation" );
            if( _json.ContainsKey( "control" ) ) ControlLV = (int)_json.GetNumber( "control" );
            if( _json.ContainsKey( "tire" ) ) TireLV = (int)_json.GetNumber( "tire" );
            if( _json.ContainsKey( "upgrade" ) ) UpgradeLV = (int)_json.GetNumber( "upgrade" );
            if( _json.ContainsKey( "use_qty" ) ) useQty = (int)_json.GetNumber( "use_qty" );
            if( _json.ContainsKey( "decal_slot" ) ) BodyDecalSlot = (int)_json.GetNumber( "decal_slot" );
            ReadInts( _json, "operation_step", operationStep );
            ReadInts( _json, "control_step", controlStep );
            ReadInts( _json, "tire_step", tireStep );
            for( int i = 0; i < paintInfo.Length; ++i )
            {
                ReadInts( _json, "paint" + i, paintInfo[i] );
            }
            if( _json.ContainsKey( "decal_buy" ) )
            {
                JSONArray arr = _json.GetArray( "decal_buy" );
                decalBuyInfo = new int[arr.Length];
                ReadInts( _json, "decal_buy", decalBuyInfo );
            }
        }

        private static void ReadInts( JSONObject _json, string _key, int[] _into )
        {
            if( _json.ContainsKey( _key ) == false )
            {
                return;
            }
            JSONArray arr = _json.GetArray( _key );
            for( int i = 0; i < arr.Length && i < _into.Length; ++i )
            {
                _into[i] = (int)arr[i].Number;
            }
        }

        private static JSONArray WriteInts( int[] _values )
        {
            JSONArray arr = new JSONArray();
            for( int i = 0; i < _values.Length; ++i )
            {
                arr.Add( _values[i] );
            }
            return arr;
        }

        public JSONObject ToJsonObject()
        {
            JSONObject json = new JSONObject();
            json.Add( "id", CarJointID );
            json.Add( "operation", OperationLV );
            json.Add( "control", ControlLV );
            json.Add( "tire", TireLV );
            json.Add( "upgrade", UpgradeLV );
            json.Add( "use_qty", useQty );
            json.Add( "decal_slot", BodyDecalSlot );
            json.Add( "operation_step", WriteInts( operationStep ) );
            json.Add( "control_step", WriteInts( controlStep ) );
            json.Add( "tire_step", WriteInts( tireStep ) );
            for( int i = 0; i < paintInfo.Length; ++i )
            {
                json.Add( "paint" + i, WriteInts( paintInfo[i] ) );
            }
            json.Add( "decal_buy", WriteInts( decalBuyInfo ) );
            return json;
        }
        #endregion

        #region stats
        /// <summary>
        /// The stats as the car stands now.
        /// </summary>
        public UIState MajorStatWithReinforce
        {
            get { return GetStat( OperationStepData, operationStep, ControlStepData, controlStep, TireStepData, tireStep, UpgradeLV ); }
        }

        /// <summary>
        /// The stats with every part of the last step installed and the last upgrade done.
        /// </summary>
        public UIState GetMaxStat()
        {
            int[] all = { 1, 1, 1, 1 };
            int upgrade = UpgradeLV;
            RV3_CarUpgradeTable table = UpgradeTable;
            int guard = 0;
            while( table != null && table.NextLv != 0 && guard++ < 100 )
            {
                upgrade = table.NextLv;
                table = DataManager.GetRV3_CarUpgradeTable( upgrade );
            }
            return GetStat( OperationStepData.GetLastStep(), all,
                            ControlStepData.GetLastStep(), all,
                            TireStepData.GetLastStep(), all, upgrade );
        }

        /// <summary>
        /// The stats the body gives with the given steps, installed parts and upgrade: operation parts add
        /// top speed, tires acceleration, control handling; each upgrade over the joint's own adds 5 %.
        /// </summary>
        public UIState GetStat( int _operationLV, int[] _operationStep, int _controlLV, int[] _controlStep, int _tireLV, int[] _tireStep, int _upgradeLV )
        {
            return GetStat( BaseStep.Operation( _operationLV ), _operationStep, BaseStep.Control( _controlLV ), _controlStep,
                            BaseStep.Tire( _tireLV ), _tireStep, _upgradeLV );
        }

        // The same with the steps already read (the car's own, or the last ones).
        private UIState GetStat( BaseStep _operation, int[] _operationStep, BaseStep _control, int[] _controlStep, BaseStep _tire, int[] _tireStep, int _upgradeLV )
        {
            UIState stat = new UIState();
            if( BodyTable == null )
            {
                return stat;
            }

            stat.UITopSpeed = BodyTable.TopSpeed + _operation.GetStatValue( _operationStep );
            stat.UIAccelerator = BodyTable.Acceleration + _tire.GetStatValue( _tireStep );
            stat.UIHandling = BodyTable.Handling + _control.GetStatValue( _controlStep );
            stat.UINitro = BodyTable.Nitro;

            RV3_CarUpgradeTable upgrade = DataManager.GetRV3_CarUpgradeTable( _upgradeLV );
            RV3_CarUpgradeTable baseUpgrade = JointTable != null ? DataManager.GetRV3_CarUpgradeTable( JointTable.UpgradeLV ) : null;
            if( upgrade != null && baseUpgrade != null && upgrade.UpgradeLV > baseUpgrade.UpgradeLV )
            {
                float rate = 1f + UpgradeStatRate * ( upgrade.UpgradeLV - baseUpgrade.UpgradeLV );
                stat.UITopSpeed *= rate;
                stat.UIAccelerator *= rate;
                stat.UIHandling *= rate;
                stat.UINitro *= rate;
            }

            stat.TotalScore = 100f * ( Mathf.InverseLerp( Constants.GlobalWeight_REAL.TopSpeedMin_, Constants.GlobalWeight_REAL.TopSpeedMax_, stat.UITopSpeed )
                                     + Mathf.InverseLerp( Constants.GlobalWeight_REAL.AccelerationMin_, Constants.GlobalWeight_REAL.AccelerationMax_, stat.UIAccelerator )
                                     + Mathf.InverseLerp( Constants.GlobalWeight_REAL.HandlingMin_, Constants.GlobalWeight_REAL.HandlingMax_, stat.UIHandling )
                                     + Mathf.InverseLerp( Constants.GlobalWeight_REAL.NitroMin_, Constants.GlobalWeight_REAL.NitroMax_, stat.UINitro ) );
            return stat;
        }
        #endregion
    }
}
