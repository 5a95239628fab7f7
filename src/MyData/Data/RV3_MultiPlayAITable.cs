/*
 * Holds one row of a multiplayer AI table: an ID plus the integers CarJointTable, AICarSetting,
 * AIItemSetting and RC. OnSetData reads each from the column with the same name, the constructor
 * sets them positionally, and ID is the single key.
 */
using UnityEngine;
using MyData.Data;
using System;
namespace MyData.Data
{
public class RV3_MultiPlayAITable : ASingleKeyData
	{
		public RV3_MultiPlayAITable(){}
		/// <summary>
		/// All five parameters are int, so a misordered call still compiles and fills the wrong
		/// properties.
		/// </summary>
		public RV3_MultiPlayAITable( int ID, int CarJointTable, int AICarSetting, int AIItemSetting, int RC )
		{
			this.ID = ID;
			this.CarJointTable = CarJointTable;
			this.AICarSetting = AICarSetting;
			this.AIItemSetting = AIItemSetting;
			this.RC = RC;
		}
		
		public int ID { get; private set; }
		public int CarJointTable { get; private set; }
		public int AICarSetting { get; private set; }
		public int AIItemSetting { get; private set; }
		public int RC { get; private set; }


		#region Data Function

		protected override void OnSetData( SQLiteQuery _query )
		{
			ID = _query.GetInteger( "ID" );
			
			CarJointTable = _query.GetInteger( "CarJointTable" );
			
			AICarSetting = _query.GetInteger( "AICarSetting" );
			
			AIItemSetting = _query.GetInteger( "AIItemSetting" );
			
			RC = _query.GetInteger( "RC" );
			

		}
		
		public static AData GetInstance()
		{
			return new RV3_MultiPlayAITable();
		}

		public override Type GetKey1Type()
		{
			// Always typeof(int), since ID is an int.
			return ID.GetType();
		
		}
	
		#endregion

	}
}
