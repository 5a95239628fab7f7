/*
 * Holds one row of a language table mapping an integer ID to an eLanguageType code and a language
 * name, filled by the constructor or by OnSetData from matching column names. ID serves as the
 * single key.
 */
using UnityEngine;
using MyData.Data;
using System;
namespace MyData.Data
{
public class RV3_LanguageTable : ASingleKeyData
	{
		public RV3_LanguageTable(){}
		public RV3_LanguageTable( int ID, eLanguageType Alpha2, string LanguageName )
		{
			this.ID = ID;
			this.Alpha2 = Alpha2;
			this.LanguageName = LanguageName;
		}
		
		public int ID { get; private set; }
		public eLanguageType Alpha2 { get; private set; }
		public string LanguageName { get; private set; }


		#region Data Function

		protected override void OnSetData( SQLiteQuery _query )
		{
			ID = _query.GetInteger( "ID" );
			
			// Alpha2 is stored as an integer column and cast to the enum without range checking.
			Alpha2 = (eLanguageType)_query.GetInteger( "Alpha2" );
			
			LanguageName = _query.GetString( "LanguageName" );
			

		}
		
		public static AData GetInstance()
		{
			return new RV3_LanguageTable();
		}

		public override Type GetKey1Type()
		{
			// Always typeof(int), since ID is an int.
			return ID.GetType();
		
		}
	
		#endregion

	}
}
