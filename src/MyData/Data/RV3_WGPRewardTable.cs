/**
 * This code is generated and may be changed in the future.
 */
namespace MyData.Data
{
	using UnityEngine;
	using System;

	/**
	 * @brief RV3_WGPRewardTable
	 * @note RV3 WGPRewardTable
	 */
	public class RV3_WGPRewardTable : ASingleKeyData
	{
		/// <summary>
		/// Empty row returned by GetInstance; the properties stay at their defaults until OnSetData
		/// fills them through SetData.
		/// </summary>
		public RV3_WGPRewardTable()
		{
		}

		/// <summary>
		/// Sets all fifteen properties from the arguments, in declaration order, with no query
		/// involved.
		/// </summary>
		public RV3_WGPRewardTable
		(
			int ID,
			eCarRankType RankType,
			eRaceDayType RaceDayType,
			int RankStart,
			int RankEnd,
			int WGPPoint,
			eRewardType RewardType1,
			int RewardIndex1,
			int RewardValue1,
			eRewardType RewardType2,
			int RewardIndex2,
			int RewardValue2,
			eRewardType RewardType3,
			int RewardIndex3,
			int RewardValue3
		)
		{
			this.ID = ID;
			this.RankType = RankType;
			this.RaceDayType = RaceDayType;
			this.RankStart = RankStart;
			this.RankEnd = RankEnd;
			this.WGPPoint = WGPPoint;
			this.RewardType1 = RewardType1;
			this.RewardIndex1 = RewardIndex1;
			this.RewardValue1 = RewardValue1;
			this.RewardType2 = RewardType2;
			this.RewardIndex2 = RewardIndex2;
			this.RewardValue2 = RewardValue2;
			this.RewardType3 = RewardType3;
			this.RewardIndex3 = RewardIndex3;
			this.RewardValue3 = RewardValue3;
		}

		/// <summary>
		/// The setters are private, so values come only from the constructor or OnSetData.
		/// </summary>
		public int ID { get; private set; }
		public eCarRankType RankType { get; private set; }
		public eRaceDayType RaceDayType { get; private set; }
		public int RankStart { get; private set; }
		public int RankEnd { get; private set; }
		public int WGPPoint { get; private set; }
		/// <summary>
		/// Three rewards are kept as numbered triples: the type, index and value that share a
		/// suffix describe one reward.
		/// </summary>
		public eRewardType RewardType1 { get; private set; }
		public int RewardIndex1 { get; private set; }
		public int RewardValue1 { get; private set; }
		public eRewardType RewardType2 { get; private set; }
		public int RewardIndex2 { get; private set; }
		public int RewardValue2 { get; private set; }
		public eRewardType RewardType3 { get; private set; }
		public int RewardIndex3 { get; private set; }
		public int RewardValue3 { get; private set; }

		/// <summary>
		/// Reads each column by its own name. RankType, RaceDayType and the three RewardType
		/// columns are integers cast to their enums without a range check, so an unknown number
		/// still becomes an enum value.
		/// </summary>
		protected override void OnSetData(SQLiteQuery _query)
		{
			ID = _query.GetInteger("ID");
			RankType = (eCarRankType)_query.GetInteger("RankType");
			RaceDayType = (eRaceDayType)_query.GetInteger("RaceDayType");
			RankStart = _query.GetInteger("RankStart");
			RankEnd = _query.GetInteger("RankEnd");
			WGPPoint = _query.GetInteger("WGPPoint");
			RewardType1 = (eRewardType)_query.GetInteger("RewardType1");
			RewardIndex1 = _query.GetInteger("RewardIndex1");
			RewardValue1 = _query.GetInteger("RewardValue1");
			RewardType2 = (eRewardType)_query.GetInteger("RewardType2");
			RewardIndex2 = _query.GetInteger("RewardIndex2");
			RewardValue2 = _query.GetInteger("RewardValue2");
			RewardType3 = (eRewardType)_query.GetInteger("RewardType3");
			RewardIndex3 = _query.GetInteger("RewardIndex3");
			RewardValue3 = _query.GetInteger("RewardValue3");
		}

		/// <summary>
		/// Returns a new empty row typed as AData.
		/// </summary>
		public static AData GetInstance()
		{
			return new RV3_WGPRewardTable();
		}

		/// <summary>
		/// ID is the key; its type is always System.Int32.
		/// </summary>
		public override Type GetKey1Type()
		{
			return ID.GetType();
		}

	}
}
