/*
 * Stores one integer-keyed record with a description, the strings FE_PrefabName and BE_PrefabName,
 * a GroundEffectType and forty-five float values. Apart from FullTorqueRate, SteerAngle and
 * VelocityRate, the floats form four groups prefixed FF, FS, BF and BS, each with ExtremumSlip,
 * ExtremumValue, AsymptoteSlip, AsymptoteValue and a stiffness value. A second set prefixed D_
 * repeats SteerAngle, VelocityRate and all four groups, but has no FullTorqueRate. Values come
 * either from the fifty-argument constructor or from OnSetData, which reads every column by name
 * from an SQLiteQuery into an empty GetInstance object.
 */
#region

using System;

#endregion

namespace MyData.Data
{
    public class RV3_GroundMaterial : ASingleKeyData
    {
        /// <summary>
        /// Leaves the strings null, the floats 0 and GroundEffectType at enum value 0 until
        /// OnSetData fills the instance.
        /// </summary>
        public RV3_GroundMaterial()
        {
        }

        /// <summary>
        /// Arguments are positional and 45 of the 50 are floats with similar names, so a call that
        /// swaps two of them still compiles; the body assigns each argument to the property of the
        /// same name.
        /// </summary>
        public RV3_GroundMaterial(int ID, string Desc, string FE_PrefabName, string BE_PrefabName, eGroundEffectType GroundEffectType, float FullTorqueRate, float SteerAngle, float VelocityRate, float FF_ExtremumSlip, float FF_ExtremumValue, float FF_AsymptoteSlip, float FF_AsymptoteValue, float FF_stiffness, float FS_ExtremumSlip, float FS_ExtremumValue, float FS_AsymptoteSlip, float FS_AsymptoteValue, float FS_Stiffness, float BF_ExtremumSlip, float BF_ExtremumValue, float BF_AsymptoteSlip, float BF_AsymptoteValue, float BF_stiffness, float BS_ExtremumSlip, float BS_ExtremumValue, float BS_AsymptoteSlip, float BS_AsymptoteValue, float BS_Stiffness, float D_SteerAngle, float D_VelocityRate, float D_FF_ExtremumSlip, float D_FF_ExtremumValue, float D_FF_AsymptoteSlip, float D_FF_AsymptoteValue, float D_FF_stiffness, float D_FS_ExtremumSlip, float D_FS_ExtremumValue, float D_FS_AsymptoteSlip, float D_FS_AsymptoteValue, float D_FS_Stiffness, float D_BF_ExtremumSlip, float D_BF_ExtremumValue, float D_BF_AsymptoteSlip, float D_BF_AsymptoteValue, float D_BF_stiffness, float D_BS_ExtremumSlip, float D_BS_ExtremumValue, float D_BS_AsymptoteSlip, float D_BS_AsymptoteValue, float D_BS_Stiffness)
        {
            this.ID = ID;
            this.Desc = Desc;
            this.FE_PrefabName = FE_PrefabName;
            this.BE_PrefabName = BE_PrefabName;
            this.GroundEffectType = GroundEffectType;
            this.FullTorqueRate = FullTorqueRate;
            this.SteerAngle = SteerAngle;
            this.VelocityRate = VelocityRate;
            this.FF_ExtremumSlip = FF_ExtremumSlip;
            this.FF_ExtremumValue = FF_ExtremumValue;
            this.FF_AsymptoteSlip = FF_AsymptoteSlip;
            this.FF_AsymptoteValue = FF_AsymptoteValue;
            this.FF_stiffness = FF_stiffness;
            this.FS_ExtremumSlip = FS_ExtremumSlip;
            this.FS_ExtremumValue = FS_ExtremumValue;
            this.FS_AsymptoteSlip = FS_AsymptoteSlip;
            this.FS_AsymptoteValue = FS_AsymptoteValue;
            this.FS_Stiffness = FS_Stiffness;
            this.BF_ExtremumSlip = BF_ExtremumSlip;
            this.BF_ExtremumValue = BF_ExtremumValue;
            this.BF_AsymptoteSlip = BF_AsymptoteSlip;
            this.BF_AsymptoteValue = BF_AsymptoteValue;
            this.BF_stiffness = BF_stiffness;
            this.BS_ExtremumSlip = BS_ExtremumSlip;
            this.BS_ExtremumValue = BS_ExtremumValue;
            this.BS_AsymptoteSlip = BS_AsymptoteSlip;
            this.BS_AsymptoteValue = BS_AsymptoteValue;
            this.BS_Stiffness = BS_Stiffness;
            this.D_SteerAngle = D_SteerAngle;
            this.D_VelocityRate = D_VelocityRate;
            this.D_FF_ExtremumSlip = D_FF_ExtremumSlip;
            this.D_FF_ExtremumValue = D_FF_ExtremumValue;
            this.D_FF_AsymptoteSlip = D_FF_AsymptoteSlip;
            this.D_FF_AsymptoteValue = D_FF_AsymptoteValue;
            this.D_FF_stiffness = D_FF_stiffness;
            this.D_FS_ExtremumSlip = D_FS_ExtremumSlip;
            this.D_FS_ExtremumValue = D_FS_ExtremumValue;
            this.D_FS_AsymptoteSlip = D_FS_AsymptoteSlip;
            this.D_FS_AsymptoteValue = D_FS_AsymptoteValue;
            this.D_FS_Stiffness = D_FS_Stiffness;
            this.D_BF_ExtremumSlip = D_BF_ExtremumSlip;
            this.D_BF_ExtremumValue = D_BF_ExtremumValue;
            this.D_BF_AsymptoteSlip = D_BF_AsymptoteSlip;
            this.D_BF_AsymptoteValue = D_BF_AsymptoteValue;
            this.D_BF_stiffness = D_BF_stiffness;
            this.D_BS_ExtremumSlip = D_BS_ExtremumSlip;
            this.D_BS_ExtremumValue = D_BS_ExtremumValue;
            this.D_BS_AsymptoteSlip = D_BS_AsymptoteSlip;
            this.D_BS_AsymptoteValue = D_BS_AsymptoteValue;
            this.D_BS_Stiffness = D_BS_Stiffness;
        }

        public int ID { get; private set; }

        public string Desc { get; private set; }

        /// <summary>
        /// FE_PrefabName and BE_PrefabName hold names only; this class loads nothing from them.
        /// </summary>
        public string FE_PrefabName { get; private set; }

        public string BE_PrefabName { get; private set; }

        /// <summary>
        /// Cast from an integer column with no range check, so an unknown number becomes an unnamed
        /// eGroundEffectType value.
        /// </summary>
        public eGroundEffectType GroundEffectType { get; private set; }

        /// <summary>
        /// FullTorqueRate has no D_ counterpart; every float from SteerAngle on has one.
        /// </summary>
        public float FullTorqueRate { get; private set; }

        public float SteerAngle { get; private set; }

        public float VelocityRate { get; private set; }

        /// <summary>
        /// Starts the FF group. FF and BF spell the last member stiffness in lower case, while FS
        /// and BS use Stiffness, and the column names read in OnSetData follow the same casing.
        /// </summary>
        public float FF_ExtremumSlip { get; private set; }

        public float FF_ExtremumValue { get; private set; }

        public float FF_AsymptoteSlip { get; private set; }

        public float FF_AsymptoteValue { get; private set; }

        public float FF_stiffness { get; private set; }

        /// <summary>
        /// Starts the FS group, with the same five members as FF.
        /// </summary>
        public float FS_ExtremumSlip { get; private set; }

        public float FS_ExtremumValue { get; private set; }

        public float FS_AsymptoteSlip { get; private set; }

        public float FS_AsymptoteValue { get; private set; }

        public float FS_Stiffness { get; private set; }

        /// <summary>
        /// Starts the BF group, which ends in lower-case stiffness like FF.
        /// </summary>
        public float BF_ExtremumSlip { get; private set; }

        public float BF_ExtremumValue { get; private set; }

        public float BF_AsymptoteSlip { get; private set; }

        public float BF_AsymptoteValue { get; private set; }

        public float BF_stiffness { get; private set; }

        /// <summary>
        /// Starts the BS group, the last of the four before the D_ set.
        /// </summary>
        public float BS_ExtremumSlip { get; private set; }

        public float BS_ExtremumValue { get; private set; }

        public float BS_AsymptoteSlip { get; private set; }

        public float BS_AsymptoteValue { get; private set; }

        public float BS_Stiffness { get; private set; }

        /// <summary>
        /// The D_ set begins here and mirrors the properties from SteerAngle through BS_Stiffness
        /// one for one, in the same order.
        /// </summary>
        public float D_SteerAngle { get; private set; }

        /// <summary>
        /// D_VelocityRate pairs with VelocityRate; every D_ value is stored independently, so
        /// nothing here derives one from its counterpart.
        /// </summary>
        public float D_VelocityRate { get; private set; }

        public float D_FF_ExtremumSlip { get; private set; }

        public float D_FF_ExtremumValue { get; private set; }

        public float D_FF_AsymptoteSlip { get; private set; }

        public float D_FF_AsymptoteValue { get; private set; }

        public float D_FF_stiffness { get; private set; }

        /// <summary>
        /// Starts the D_FS group, which matches FS and uses upper-case Stiffness.
        /// </summary>
        public float D_FS_ExtremumSlip { get; private set; }

        public float D_FS_ExtremumValue { get; private set; }

        public float D_FS_AsymptoteSlip { get; private set; }

        public float D_FS_AsymptoteValue { get; private set; }

        public float D_FS_Stiffness { get; private set; }

        public float D_BF_ExtremumSlip { get; private set; }

        public float D_BF_ExtremumValue { get; private set; }

        public float D_BF_AsymptoteSlip { get; private set; }

        public float D_BF_AsymptoteValue { get; private set; }

        public float D_BF_stiffness { get; private set; }

        public float D_BS_ExtremumSlip { get; private set; }

        public float D_BS_ExtremumValue { get; private set; }

        public float D_BS_AsymptoteSlip { get; private set; }

        public float D_BS_AsymptoteValue { get; private set; }

        public float D_BS_Stiffness { get; private set; }

        /// <summary>
        /// Reads every column by its exact name; the quoted names match the property names
        /// character for character, so renaming a property leaves the column string unchanged and
        /// the two must be kept in step by hand.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            Desc = _query.GetString("Desc");
            FE_PrefabName = _query.GetString("FE_PrefabName");
            BE_PrefabName = _query.GetString("BE_PrefabName");
            GroundEffectType = (eGroundEffectType)_query.GetInteger("GroundEffectType");
            // Each float is read as a double and narrowed with a cast, which rounds to about seven
            // significant digits; a value such as 0.35 becomes the float nearest it, and anything
            // beyond float range becomes infinity.
            FullTorqueRate = (float)_query.GetDouble("FullTorqueRate");
            SteerAngle = (float)_query.GetDouble("SteerAngle");
            VelocityRate = (float)_query.GetDouble("VelocityRate");
            FF_ExtremumSlip = (float)_query.GetDouble("FF_ExtremumSlip");
            FF_ExtremumValue = (float)_query.GetDouble("FF_ExtremumValue");
            FF_AsymptoteSlip = (float)_query.GetDouble("FF_AsymptoteSlip");
            FF_AsymptoteValue = (float)_query.GetDouble("FF_AsymptoteValue");
            FF_stiffness = (float)_query.GetDouble("FF_stiffness");
            FS_ExtremumSlip = (float)_query.GetDouble("FS_ExtremumSlip");
            FS_ExtremumValue = (float)_query.GetDouble("FS_ExtremumValue");
            FS_AsymptoteSlip = (float)_query.GetDouble("FS_AsymptoteSlip");
            FS_AsymptoteValue = (float)_query.GetDouble("FS_AsymptoteValue");
            FS_Stiffness = (float)_query.GetDouble("FS_Stiffness");
            BF_ExtremumSlip = (float)_query.GetDouble("BF_ExtremumSlip");
            BF_ExtremumValue = (float)_query.GetDouble("BF_ExtremumValue");
            BF_AsymptoteSlip = (float)_query.GetDouble("BF_AsymptoteSlip");
            BF_AsymptoteValue = (float)_query.GetDouble("BF_AsymptoteValue");
            BF_stiffness = (float)_query.GetDouble("BF_stiffness");
            BS_ExtremumSlip = (float)_query.GetDouble("BS_ExtremumSlip");
            BS_ExtremumValue = (float)_query.GetDouble("BS_ExtremumValue");
            BS_AsymptoteSlip = (float)_query.GetDouble("BS_AsymptoteSlip");
            BS_AsymptoteValue = (float)_query.GetDouble("BS_AsymptoteValue");
            BS_Stiffness = (float)_query.GetDouble("BS_Stiffness");
            // The D_ columns are read in the same order as their counterparts above, starting with
            // D_SteerAngle.
            D_SteerAngle = (float)_query.GetDouble("D_SteerAngle");
            D_VelocityRate = (float)_query.GetDouble("D_VelocityRate");
            D_FF_ExtremumSlip = (float)_query.GetDouble("D_FF_ExtremumSlip");
            D_FF_ExtremumValue = (float)_query.GetDouble("D_FF_ExtremumValue");
            D_FF_AsymptoteSlip = (float)_query.GetDouble("D_FF_AsymptoteSlip");
            D_FF_AsymptoteValue = (float)_query.GetDouble("D_FF_AsymptoteValue");
            D_FF_stiffness = (float)_query.GetDouble("D_FF_stiffness");
            D_FS_ExtremumSlip = (float)_query.GetDouble("D_FS_ExtremumSlip");
            D_FS_ExtremumValue = (float)_query.GetDouble("D_FS_ExtremumValue");
            D_FS_AsymptoteSlip = (float)_query.GetDouble("D_FS_AsymptoteSlip");
            D_FS_AsymptoteValue = (float)_query.GetDouble("D_FS_AsymptoteValue");
            D_FS_Stiffness = (float)_query.GetDouble("D_FS_Stiffness");
            D_BF_ExtremumSlip = (float)_query.GetDouble("D_BF_ExtremumSlip");
            D_BF_ExtremumValue = (float)_query.GetDouble("D_BF_ExtremumValue");
            D_BF_AsymptoteSlip = (float)_query.GetDouble("D_BF_AsymptoteSlip");
            D_BF_AsymptoteValue = (float)_query.GetDouble("D_BF_AsymptoteValue");
            D_BF_stiffness = (float)_query.GetDouble("D_BF_stiffness");
            D_BS_ExtremumSlip = (float)_query.GetDouble("D_BS_ExtremumSlip");
            D_BS_ExtremumValue = (float)_query.GetDouble("D_BS_ExtremumValue");
            D_BS_AsymptoteSlip = (float)_query.GetDouble("D_BS_AsymptoteSlip");
            D_BS_AsymptoteValue = (float)_query.GetDouble("D_BS_AsymptoteValue");
            D_BS_Stiffness = (float)_query.GetDouble("D_BS_Stiffness");
        }

        /// <summary>
        /// Returns an empty instance typed as AData so that OnSetData can fill it.
        /// </summary>
        public static AData GetInstance()
        {
            return new RV3_GroundMaterial();
        }

        /// <summary>
        /// Returns typeof(int), because ID is int.
        /// </summary>
        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
