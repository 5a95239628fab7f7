/*
 * Holds one row pairing an integer ID with a string StringID, read from same-named columns by
 * OnSetData and keyed by ID.
 */
using UnityEngine;
using MyData.Data;
using System;
namespace MyData.Data
{
public class RV3_MultiPlayAIName : ASingleKeyData
	{
		public RV3_MultiPlayAIName(){}
		public RV3_MultiPlayAIName( int ID, string StringID )
		{
			this.ID = ID;
			this.StringID = StringID;
		}
		
		public int ID { get; private set; }
		public string StringID { get; private set; }


		#region Data Function

		protected override void OnSetData( SQLiteQuery _query )
		{
			ID = _query.GetInteger( "ID" );
			
			// StringID is read as text here, unlike the int StringID columns of other tables in
			// this namespace.
			StringID = _query.GetString( "StringID" );
			

		}
		
		public static AData GetInstance()
		{
			return new RV3_MultiPlayAIName();
		}

		public override Type GetKey1Type()
		{
			return ID.GetType();
		
		}
	
		#endregion

	}
}
