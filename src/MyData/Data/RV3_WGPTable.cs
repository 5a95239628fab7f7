/**
 * This code is generated and may be changed in the future.
 */
namespace MyData.Data
{
	using UnityEngine;
	using System;

	/**
	 * @brief RV3_WGPTable
	 * @note RV3 WGPTable
	 */
	public class RV3_WGPTable : ASingleKeyData
	{
		/// <summary>
		/// Empty row returned by GetInstance, which can then be filled through SetData and
		/// OnSetData.
		/// </summary>
		public RV3_WGPTable()
		{
		}

		/// <summary>
		/// Fills all nine properties from the arguments in declaration order, without a query.
		/// </summary>
		public RV3_WGPTable
		(
			int ID,
			eCarRankType RankType,
			int TrackNum,
			int TrackTime,
			int TrackID,
			int TrackStringID,
			int Lab,
			int MaxTime,
			int AICarGroupID
		)
		{
			this.ID = ID;
			this.RankType = RankType;
			this.TrackNum = TrackNum;
			this.TrackTime = TrackTime;
			this.TrackID = TrackID;
			this.TrackStringID = TrackStringID;
			this.Lab = Lab;
			this.MaxTime = MaxTime;
			this.AICarGroupID = AICarGroupID;
		}

		/// <summary>
		/// The setters are private, so only the constructor and OnSetData assign values.
		/// </summary>
		public int ID { get; private set; }
		public eCarRankType RankType { get; private set; }
		public int TrackNum { get; private set; }
		public int TrackTime { get; private set; }
		public int TrackID { get; private set; }
		public int TrackStringID { get; private set; }
		public int Lab { get; private set; }
		public int MaxTime { get; private set; }
		public int AICarGroupID { get; private set; }

		/// <summary>
		/// Each property reads the column of the same name; RankType is an integer cast to
		/// eCarRankType, with no check that it names a defined member.
		/// </summary>
		protected override void OnSetData(SQLiteQuery _query)
		{
			ID = _query.GetInteger("ID");
			RankType = (eCarRankType)_query.GetInteger("RankType");
			TrackNum = _query.GetInteger("TrackNum");
			TrackTime = _query.GetInteger("TrackTime");
			TrackID = _query.GetInteger("TrackID");
			TrackStringID = _query.GetInteger("TrackStringID");
			Lab = _query.GetInteger("Lab");
			MaxTime = _query.GetInteger("MaxTime");
			AICarGroupID = _query.GetInteger("AICarGroupID");
		}

		public static AData GetInstance()
		{
			return new RV3_WGPTable();
		}

		/// <summary>
		/// ID is the single key, so this returns System.Int32 for every row.
		/// </summary>
		public override Type GetKey1Type()
		{
			return ID.GetType();
		}

	}
}
