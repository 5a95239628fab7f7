using UnityEngine;
using MyData.Data;

namespace Revolt3.Car
{
    /// <summary>
    /// On a track collider: which ground it is (its RV3_GroundMaterial row: grip, torque, steering, wheel
    /// effects) and whether it is a jump or tunnel booster.
    /// </summary>
    public class GroundMaterial : MonoBehaviour
    {
        public enum eEffect
        {
            NONE,
            JUMP,
            TUNNEL,
        }

        private const string EffectPath = "Effects.dat";

        public int GroundID_;
        public eEffect EffectType_ = eEffect.NONE;
        public float BoosterTorqueRate_ = 1f;
        public float Force_;

        private RV3_GroundMaterial table_;

        private RV3_GroundMaterial Table
        {
            get
            {
                if( table_ == null || table_.ID != GroundID_ )
                {
                    table_ = DataManager.GetRV3_GroundMaterial( GroundID_ );
                }
                return table_;
            }
        }

        public eGroundEffectType GroundEffectType
        {
            get { return Table != null ? Table.GroundEffectType : eGroundEffectType.ASPHALT; }
        }

        private static WheelFrictionCurve Curve( float _extremumSlip, float _extremumValue, float _asymptoteSlip, float _asymptoteValue, float _stiffness )
        {
            WheelFrictionCurve curve = new WheelFrictionCurve();
            curve.extremumSlip = _extremumSlip;
            curve.extremumValue = _extremumValue;
            curve.asymptoteSlip = _asymptoteSlip;
            curve.asymptoteValue = _asymptoteValue;
            curve.stiffness = _stiffness;
            return curve;
        }

        public WheelFrictionCurve GetFForwardFriction( eBodyType _bodyType, bool _drift )
        {
            RV3_GroundMaterial t = Table;
            if( t == null ) return new WheelFrictionCurve();
            return _drift ? Curve( t.D_FF_ExtremumSlip, t.D_FF_ExtremumValue, t.D_FF_AsymptoteSlip, t.D_FF_AsymptoteValue, t.D_FF_stiffness )
                          : Curve( t.FF_ExtremumSlip, t.FF_ExtremumValue, t.FF_AsymptoteSlip, t.FF_AsymptoteValue, t.FF_stiffness );
        }

        public WheelFrictionCurve GetFSidewaysFriction( eBodyType _bodyType, bool _drift )
        {
            RV3_GroundMaterial t = Table;
            if( t == null ) return new WheelFrictionCurve();
            return _drift ? Curve( t.D_FS_ExtremumSlip, t.D_FS_ExtremumValue, t.D_FS_AsymptoteSlip, t.D_FS_AsymptoteValue, t.D_FS_Stiffness )
                          : Curve( t.FS_ExtremumSlip, t.FS_ExtremumValue, t.FS_AsymptoteSlip, t.FS_AsymptoteValue, t.FS_Stiffness );
        }

        public WheelFrictionCurve GetRForwardFriction( eBodyType _bodyType, bool _drift )
        {
            RV3_GroundMaterial t = Table;
            if( t == null ) return new WheelFrictionCurve();
            return _drift ? Curve( t.D_BF_ExtremumSlip, t.D_BF_ExtremumValue, t.D_BF_AsymptoteSlip, t.D_BF_AsymptoteValue, t.D_BF_stiffness )
                          : Curve( t.BF_ExtremumSlip, t.BF_ExtremumValue, t.BF_AsymptoteSlip, t.BF_AsymptoteValue, t.BF_stiffness );
        }

        public WheelFrictionCurve GetRSidewaysFriction( eBodyType _bodyType, bool _drift )
        {
            RV3_GroundMaterial t = Table;
            if( t == null ) return new WheelFrictionCurve();
            return _drift ? Curve( t.D_BS_ExtremumSlip, t.D_BS_ExtremumValue, t.D_BS_AsymptoteSlip, t.D_BS_AsymptoteValue, t.D_BS_Stiffness )
                          : Curve( t.BS_ExtremumSlip, t.BS_ExtremumValue, t.BS_AsymptoteSlip, t.BS_AsymptoteValue, t.BS_Stiffness );
        }

        public float GetFullTorqueRate( eBodyType _bodyType )
        {
            return Table != null ? Table.FullTorqueRate : 1f;
        }

        public float GetSteerAngle( eBodyType _bodyType, bool _drift )
        {
            RV3_GroundMaterial t = Table;
            if( t == null ) return 0f;
            return _drift ? t.D_SteerAngle : t.SteerAngle;
        }

        public float GetVelocityRate( eBodyType _bodyType, bool _drift )
        {
            RV3_GroundMaterial t = Table;
            if( t == null ) return 0f;
            return _drift ? t.D_VelocityRate : t.VelocityRate;
        }

        public string GetFrontWheelEffectName( eBodyType _bodyType )
        {
            return Table != null && Table.FE_PrefabName != null ? Table.FE_PrefabName : string.Empty;
        }

        public string GetRearWheelEffectName( eBodyType _bodyType )
        {
            return Table != null && Table.BE_PrefabName != null ? Table.BE_PrefabName : string.Empty;
        }

        public GameObject GetFrontWheelEffect( eBodyType _bodyType )
        {
            string name = GetFrontWheelEffectName( _bodyType );
            return name.Length > 0 ? BundleMgr.Ins.LoadAsset( EffectPath, name ) as GameObject : null;
        }

        public GameObject GetRearWheelEffect( eBodyType _bodyType )
        {
            string name = GetRearWheelEffectName( _bodyType );
            return name.Length > 0 ? BundleMgr.Ins.LoadAsset( EffectPath, name ) as GameObject : null;
        }
    }
}
