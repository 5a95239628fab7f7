/*
 * Holds one row of a multiplayer reward table: an ID, a RankStart and RankEnd, an eRaceDayType,
 * and three numbered rewards, each made of an eRewardType, an index and a value. OnSetData reads
 * every column under the property's own name, casting the enum columns from integers, and the
 * constructor sets the same values directly. Private setters keep the values fixed otherwise;
 * GetInstance returns a blank record and ID is the single key.
 */
using UnityEngine;
using MyData.Data;
using System;
namespace MyData.Data
{
public class RV3_MultiPlayRewardTable : ASingleKeyData
	{
		/// <summary>
		/// Leaves all ints at 0 and every enum at its zero value.
		/// </summary>
		public RV3_MultiPlayRewardTable(){}
		public RV3_MultiPlayRewardTable( int ID, int RankStart, int RankEnd, eRaceDayType RaceDayType, eRewardType RewardType1, int RewardIndex1, int RewardValue1, eRewardType RewardType2, int RewardIndex2, int RewardValue2, eRewardType RewardType3, int RewardIndex3, int RewardValue3 )
		{
			this.ID = ID;
			this.RankStart = RankStart;
			this.RankEnd = RankEnd;
			this.RaceDayType = RaceDayType;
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
		
		public int ID { get; private set; }
		/// <summary>
		/// RankStart and RankEnd are read independently; nothing here checks that RankStart is not
		/// above RankEnd.
		/// </summary>
		public int RankStart { get; private set; }
		public int RankEnd { get; private set; }
		public eRaceDayType RaceDayType { get; private set; }
		/// <summary>
		/// Each reward n from 1 to 3 consists of RewardTypen, RewardIndexn and RewardValuen read
		/// together.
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


		#region Data Function

		protected override void OnSetData( SQLiteQuery _query )
		{
			ID = _query.GetInteger( "ID" );
			
			RankStart = _query.GetInteger( "RankStart" );
			
			RankEnd = _query.GetInteger( "RankEnd" );
			
			// Cast from the integer column with no check, so a number outside the defined members
			// is kept as is.
			RaceDayType = (eRaceDayType)_query.GetInteger( "RaceDayType" );
			
			// Same unchecked cast for each reward type column.
			RewardType1 = (eRewardType)_query.GetInteger( "RewardType1" );
			
			RewardIndex1 = _query.GetInteger( "RewardIndex1" );
			
			RewardValue1 = _query.GetInteger( "RewardValue1" );
			
			RewardType2 = (eRewardType)_query.GetInteger( "RewardType2" );
			
			RewardIndex2 = _query.GetInteger( "RewardIndex2" );
			
			RewardValue2 = _query.GetInteger( "RewardValue2" );
			
			RewardType3 = (eRewardType)_query.GetInteger( "RewardType3" );
			
			RewardIndex3 = _query.GetInteger( "RewardIndex3" );
			
			RewardValue3 = _query.GetInteger( "RewardValue3" );
			

		}
		
		public static AData GetInstance()
		{
			// Returns an empty record typed as AData for OnSetData to fill.
			return new RV3_MultiPlayRewardTable();
		}

		public override Type GetKey1Type()
		{
			// Always typeof(int), since ID is an int.
			return ID.GetType();
		
		}
	
		#endregion

	}
}
