/**
 * This code is generated and may be changed in the future.
 */
namespace MyData.Data
{
	using UnityEngine;
	using System;

	/**
	 * @brief RV3_VIPTable
	 * @note RV3 VIPTable
	 */
	public class RV3_VIPTable : ASingleKeyData
	{
		/// <summary>
		/// The parameterless constructor leaves every property at its default; GetInstance uses it,
		/// and the values can then be filled by SetData, which calls OnSetData.
		/// </summary>
		public RV3_VIPTable()
		{
		}

		/// <summary>
		/// Builds a row directly from values given in the same order as the properties, without a
		/// query.
		/// </summary>
		public RV3_VIPTable
		(
			int VIPLevel,
			string Desc,
			eVipType VIPType,
			int VIPStar,
			int VIPNextExp,
			int VIPTotalExp,
			int BatteryMax,
			int VIPLimitRetryCount,
			int VIPLimitRechargeCount,
			int VIPAutoUse,
			int VIPEasyStep,
			int VIPAddTicket,
			int VIPAddToken,
			float PremiumDrawingOff,
			float PremiumBundleOff,
			int VIPDrawingOpen,
			int VIPGuideTitle,
			int VIPGuideDesc
		)
		{
			this.VIPLevel = VIPLevel;
			this.Desc = Desc;
			this.VIPType = VIPType;
			this.VIPStar = VIPStar;
			this.VIPNextExp = VIPNextExp;
			this.VIPTotalExp = VIPTotalExp;
			this.BatteryMax = BatteryMax;
			this.VIPLimitRetryCount = VIPLimitRetryCount;
			this.VIPLimitRechargeCount = VIPLimitRechargeCount;
			this.VIPAutoUse = VIPAutoUse;
			this.VIPEasyStep = VIPEasyStep;
			this.VIPAddTicket = VIPAddTicket;
			this.VIPAddToken = VIPAddToken;
			this.PremiumDrawingOff = PremiumDrawingOff;
			this.PremiumBundleOff = PremiumBundleOff;
			this.VIPDrawingOpen = VIPDrawingOpen;
			this.VIPGuideTitle = VIPGuideTitle;
			this.VIPGuideDesc = VIPGuideDesc;
		}

		/// <summary>
		/// The setters are private, so values change only through the constructor or OnSetData.
		/// </summary>
		public int VIPLevel { get; private set; }
		public string Desc { get; private set; }
		public eVipType VIPType { get; private set; }
		public int VIPStar { get; private set; }
		public int VIPNextExp { get; private set; }
		public int VIPTotalExp { get; private set; }
		public int BatteryMax { get; private set; }
		public int VIPLimitRetryCount { get; private set; }
		public int VIPLimitRechargeCount { get; private set; }
		public int VIPAutoUse { get; private set; }
		public int VIPEasyStep { get; private set; }
		public int VIPAddTicket { get; private set; }
		public int VIPAddToken { get; private set; }
		public float PremiumDrawingOff { get; private set; }
		public float PremiumBundleOff { get; private set; }
		public int VIPDrawingOpen { get; private set; }
		public int VIPGuideTitle { get; private set; }
		public int VIPGuideDesc { get; private set; }

		/// <summary>
		/// Each property is read from the column of the same name. VIPType is stored as an integer
		/// and cast to eVipType; the cast does not check that the number is a defined member of the
		/// enum.
		/// </summary>
		protected override void OnSetData(SQLiteQuery _query)
		{
			VIPLevel = _query.GetInteger("VIPLevel");
			Desc = _query.GetString("Desc");
			VIPType = (eVipType)_query.GetInteger("VIPType");
			VIPStar = _query.GetInteger("VIPStar");
			VIPNextExp = _query.GetInteger("VIPNextExp");
			VIPTotalExp = _query.GetInteger("VIPTotalExp");
			BatteryMax = _query.GetInteger("BatteryMax");
			VIPLimitRetryCount = _query.GetInteger("VIPLimitRetryCount");
			VIPLimitRechargeCount = _query.GetInteger("VIPLimitRechargeCount");
			VIPAutoUse = _query.GetInteger("VIPAutoUse");
			VIPEasyStep = _query.GetInteger("VIPEasyStep");
			VIPAddTicket = _query.GetInteger("VIPAddTicket");
			VIPAddToken = _query.GetInteger("VIPAddToken");
			// The two discount columns come back as double and are narrowed to float, which can
			// drop precision beyond about seven significant digits.
			PremiumDrawingOff = (float)_query.GetDouble("PremiumDrawingOff");
			PremiumBundleOff = (float)_query.GetDouble("PremiumBundleOff");
			VIPDrawingOpen = _query.GetInteger("VIPDrawingOpen");
			VIPGuideTitle = _query.GetInteger("VIPGuideTitle");
			VIPGuideDesc = _query.GetInteger("VIPGuideDesc");
		}

		/// <summary>
		/// Factory that returns a new empty row typed as AData, so callers can create rows without
		/// naming the concrete type.
		/// </summary>
		public static AData GetInstance()
		{
			return new RV3_VIPTable();
		}

		/// <summary>
		/// VIPLevel is the single key; GetType on the int value always yields System.Int32,
		/// whatever the level is.
		/// </summary>
		public override Type GetKey1Type()
		{
			return VIPLevel.GetType();
		}

	}
}
