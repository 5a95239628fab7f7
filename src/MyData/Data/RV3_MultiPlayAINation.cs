/*
 * Holds one row pairing an integer ID with an eNationType NationCode, read by OnSetData and keyed
 * by ID.
 */
using UnityEngine;
using MyData.Data;
using System;
namespace MyData.Data
{
public class RV3_MultiPlayAINation : ASingleKeyData
	{
		public RV3_MultiPlayAINation(){}
		public RV3_MultiPlayAINation( int ID, eNationType NationCode )
		{
			this.ID = ID;
			this.NationCode = NationCode;
		}
		
		public int ID { get; private set; }
		public eNationType NationCode { get; private set; }


		#region Data Function

		protected override void OnSetData( SQLiteQuery _query )
		{
			ID = _query.GetInteger( "ID" );
			
			// NationCode comes from an integer column cast to the enum with no check against
			// defined values.
			NationCode = (eNationType)_query.GetInteger( "NationCode" );
			

		}
		
		public static AData GetInstance()
		{
			return new RV3_MultiPlayAINation();
		}

		public override Type GetKey1Type()
		{
			return ID.GetType();
		
		}
	
		#endregion

	}
}
