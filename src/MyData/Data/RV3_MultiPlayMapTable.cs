/*
 * Holds one row of a multiplayer map table: an ID plus the integers TrackNum, TrackTime, TrackID,
 * TrackStringID, Lab and MaxTime. OnSetData reads each from its same-named column, the constructor
 * sets them positionally, and ID is the single key.
 */
using UnityEngine;
using MyData.Data;
using System;
namespace MyData.Data
{
public class RV3_MultiPlayMapTable : ASingleKeyData
	{
		public RV3_MultiPlayMapTable(){}
		/// <summary>
		/// All seven parameters are int, so a misordered argument compiles and lands in the wrong
		/// property.
		/// </summary>
		public RV3_MultiPlayMapTable( int ID, int TrackNum, int TrackTime, int TrackID, int TrackStringID, int Lab, int MaxTime )
		{
			this.ID = ID;
			this.TrackNum = TrackNum;
			this.TrackTime = TrackTime;
			this.TrackID = TrackID;
			this.TrackStringID = TrackStringID;
			this.Lab = Lab;
			this.MaxTime = MaxTime;
		}
		
		public int ID { get; private set; }
		public int TrackNum { get; private set; }
		public int TrackTime { get; private set; }
		public int TrackID { get; private set; }
		public int TrackStringID { get; private set; }
		public int Lab { get; private set; }
		public int MaxTime { get; private set; }


		#region Data Function

		protected override void OnSetData( SQLiteQuery _query )
		{
			ID = _query.GetInteger( "ID" );
			
			TrackNum = _query.GetInteger( "TrackNum" );
			
			TrackTime = _query.GetInteger( "TrackTime" );
			
			TrackID = _query.GetInteger( "TrackID" );
			
			TrackStringID = _query.GetInteger( "TrackStringID" );
			
			Lab = _query.GetInteger( "Lab" );
			
			MaxTime = _query.GetInteger( "MaxTime" );
			

		}
		
		public static AData GetInstance()
		{
			// Returns an empty record typed as AData, every value 0 until OnSetData runs.
			return new RV3_MultiPlayMapTable();
		}

		public override Type GetKey1Type()
		{
			// ID is an int, so this always returns typeof(int).
			return ID.GetType();
		
		}
	
		#endregion

	}
}
