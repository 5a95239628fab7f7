using UnityEngine;
using MyData.Data;
using System;
namespace MyData.Data
{
/// <summary>
/// Holds one row of a mode table: an ID, a description, a ModeOpenLevel and an eTicketType stored
/// as ERType. It is filled by the constructor or by OnSetData from columns of the same names, keyed
/// by ID.
/// </summary>
public class RV3_ModeTable : ASingleKeyData
	{
		public RV3_ModeTable(){}
		public RV3_ModeTable( int ID, string Desc, int ModeOpenLevel, eTicketType ERType )
		{
			this.ID = ID;
			this.Desc = Desc;
			this.ModeOpenLevel = ModeOpenLevel;
			this.ERType = ERType;
		}
		
		public int ID { get; private set; }
		public string Desc { get; private set; }
		public int ModeOpenLevel { get; private set; }
		public eTicketType ERType { get; private set; }


		#region Data Function

		protected override void OnSetData( SQLiteQuery _query )
		{
			ID = _query.GetInteger( "ID" );
			
			Desc = _query.GetString( "Desc" );
			
			ModeOpenLevel = _query.GetInteger( "ModeOpenLevel" );
			
			// The integer column is cast straight to eTicketType, so an undefined number is kept
			// as is.
			ERType = (eTicketType)_query.GetInteger( "ERType" );
			

		}
		
		public static AData GetInstance()
		{
			return new RV3_ModeTable();
		}

		public override Type GetKey1Type()
		{
			// Always typeof(int), as ID is an int.
			return ID.GetType();
		
		}
	
		#endregion

	}
}
