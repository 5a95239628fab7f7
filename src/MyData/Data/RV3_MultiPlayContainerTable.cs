/*
 * Holds one row of a multiplayer container table: an ID, an integer StringID, a ReqTime, and five
 * numbered RandomDrop entries, each with a RandomDropRate beside it. OnSetData reads every column
 * as an integer under the property's own name, the constructor sets the same values positionally,
 * and the private setters keep them fixed otherwise. GetInstance returns a blank record and
 * GetKey1Type reports ID's int type as the key.
 */
using UnityEngine;
using MyData.Data;
using System;
namespace MyData.Data
{
public class RV3_MultiPlayContainerTable : ASingleKeyData
	{
		/// <summary>
		/// Leaves every property at 0 until OnSetData or the other constructor sets it.
		/// </summary>
		public RV3_MultiPlayContainerTable(){}
		public RV3_MultiPlayContainerTable( int ID, int StringID, int ReqTime, int RandomDrop1, int RandomDrop1Rate, int RandomDrop2, int RandomDrop2Rate, int RandomDrop3, int RandomDrop3Rate, int RandomDrop4, int RandomDrop4Rate, int RandomDrop5, int RandomDrop5Rate )
		{
			this.ID = ID;
			this.StringID = StringID;
			this.ReqTime = ReqTime;
			this.RandomDrop1 = RandomDrop1;
			this.RandomDrop1Rate = RandomDrop1Rate;
			this.RandomDrop2 = RandomDrop2;
			this.RandomDrop2Rate = RandomDrop2Rate;
			this.RandomDrop3 = RandomDrop3;
			this.RandomDrop3Rate = RandomDrop3Rate;
			this.RandomDrop4 = RandomDrop4;
			this.RandomDrop4Rate = RandomDrop4Rate;
			this.RandomDrop5 = RandomDrop5;
			this.RandomDrop5Rate = RandomDrop5Rate;
		}
		
		public int ID { get; private set; }
		public int StringID { get; private set; }
		public int ReqTime { get; private set; }
		/// <summary>
		/// RandomDropn pairs with RandomDropnRate of the same number, n from 1 to 5; the rates are
		/// plain ints and nothing here checks that they add up to any total.
		/// </summary>
		public int RandomDrop1 { get; private set; }
		public int RandomDrop1Rate { get; private set; }
		public int RandomDrop2 { get; private set; }
		public int RandomDrop2Rate { get; private set; }
		public int RandomDrop3 { get; private set; }
		public int RandomDrop3Rate { get; private set; }
		public int RandomDrop4 { get; private set; }
		public int RandomDrop4Rate { get; private set; }
		public int RandomDrop5 { get; private set; }
		public int RandomDrop5Rate { get; private set; }


		#region Data Function

		protected override void OnSetData( SQLiteQuery _query )
		{
			ID = _query.GetInteger( "ID" );
			
			StringID = _query.GetInteger( "StringID" );
			
			ReqTime = _query.GetInteger( "ReqTime" );
			
			// Each drop is read just before its rate, following the pairing of the properties.
			RandomDrop1 = _query.GetInteger( "RandomDrop1" );
			
			RandomDrop1Rate = _query.GetInteger( "RandomDrop1Rate" );
			
			RandomDrop2 = _query.GetInteger( "RandomDrop2" );
			
			RandomDrop2Rate = _query.GetInteger( "RandomDrop2Rate" );
			
			RandomDrop3 = _query.GetInteger( "RandomDrop3" );
			
			RandomDrop3Rate = _query.GetInteger( "RandomDrop3Rate" );
			
			RandomDrop4 = _query.GetInteger( "RandomDrop4" );
			
			RandomDrop4Rate = _query.GetInteger( "RandomDrop4Rate" );
			
			RandomDrop5 = _query.GetInteger( "RandomDrop5" );
			
			RandomDrop5Rate = _query.GetInteger( "RandomDrop5Rate" );
			

		}
		
		public static AData GetInstance()
		{
			// Returns an empty record typed as AData for OnSetData to fill.
			return new RV3_MultiPlayContainerTable();
		}

		public override Type GetKey1Type()
		{
			// ID is an int, so this always returns typeof(int).
			return ID.GetType();
		
		}
	
		#endregion

	}
}
