/*
 * Holds one row of a multiplayer LP table: an ID, a Rank, a RewardLP amount and five numbered
 * ContainerID entries, each with a ContainerIDRate beside it. OnSetData reads every column as an
 * integer under the property's own name, the constructor sets the same values positionally, and
 * private setters keep them fixed otherwise. GetInstance returns a blank record and GetKey1Type
 * reports ID's int type as the key.
 */
using UnityEngine;
using MyData.Data;
using System;
namespace MyData.Data
{
public class RV3_MultiPlayLPTable : ASingleKeyData
	{
		/// <summary>
		/// Leaves every property at 0 until it is filled.
		/// </summary>
		public RV3_MultiPlayLPTable(){}
		public RV3_MultiPlayLPTable( int ID, int Rank, int RewardLP, int ContainerID1, int ContainerID1Rate, int ContainerID2, int ContainerID2Rate, int ContainerID3, int ContainerID3Rate, int ContainerID4, int ContainerID4Rate, int ContainerID5, int ContainerID5Rate )
		{
			this.ID = ID;
			this.Rank = Rank;
			this.RewardLP = RewardLP;
			this.ContainerID1 = ContainerID1;
			this.ContainerID1Rate = ContainerID1Rate;
			this.ContainerID2 = ContainerID2;
			this.ContainerID2Rate = ContainerID2Rate;
			this.ContainerID3 = ContainerID3;
			this.ContainerID3Rate = ContainerID3Rate;
			this.ContainerID4 = ContainerID4;
			this.ContainerID4Rate = ContainerID4Rate;
			this.ContainerID5 = ContainerID5;
			this.ContainerID5Rate = ContainerID5Rate;
		}
		
		public int ID { get; private set; }
		public int Rank { get; private set; }
		public int RewardLP { get; private set; }
		/// <summary>
		/// ContainerIDn pairs with ContainerIDnRate of the same number, n from 1 to 5; the rates
		/// are stored as given, with no normalising or summing here.
		/// </summary>
		public int ContainerID1 { get; private set; }
		public int ContainerID1Rate { get; private set; }
		public int ContainerID2 { get; private set; }
		public int ContainerID2Rate { get; private set; }
		public int ContainerID3 { get; private set; }
		public int ContainerID3Rate { get; private set; }
		public int ContainerID4 { get; private set; }
		public int ContainerID4Rate { get; private set; }
		public int ContainerID5 { get; private set; }
		public int ContainerID5Rate { get; private set; }


		#region Data Function

		protected override void OnSetData( SQLiteQuery _query )
		{
			ID = _query.GetInteger( "ID" );
			
			Rank = _query.GetInteger( "Rank" );
			
			RewardLP = _query.GetInteger( "RewardLP" );
			
			// Each container ID is read just before its rate, in the same order as the properties.
			ContainerID1 = _query.GetInteger( "ContainerID1" );
			
			ContainerID1Rate = _query.GetInteger( "ContainerID1Rate" );
			
			ContainerID2 = _query.GetInteger( "ContainerID2" );
			
			ContainerID2Rate = _query.GetInteger( "ContainerID2Rate" );
			
			ContainerID3 = _query.GetInteger( "ContainerID3" );
			
			ContainerID3Rate = _query.GetInteger( "ContainerID3Rate" );
			
			ContainerID4 = _query.GetInteger( "ContainerID4" );
			
			ContainerID4Rate = _query.GetInteger( "ContainerID4Rate" );
			
			ContainerID5 = _query.GetInteger( "ContainerID5" );
			
			ContainerID5Rate = _query.GetInteger( "ContainerID5Rate" );
			

		}
		
		public static AData GetInstance()
		{
			// Returns an empty record typed as AData for OnSetData to fill.
			return new RV3_MultiPlayLPTable();
		}

		public override Type GetKey1Type()
		{
			// Always typeof(int), whatever ID holds.
			return ID.GetType();
		
		}
	
		#endregion

	}
}
