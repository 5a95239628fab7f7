/*
 * Holds one row of a limit-group table keyed by StageID rather than by an ID: a GroupString
 * number, a GroupImg string, six EnterCar values and a StartID. OnSetData reads each column under
 * the property's own name, the constructor sets the same values positionally, and private setters
 * keep them fixed otherwise. GetInstance returns a blank record.
 */
using UnityEngine;
using MyData.Data;
using System;
namespace MyData.Data
{
public class RV3_LimitGroupTable : ASingleKeyData
	{
		/// <summary>
		/// Leaves every int at 0 and GroupImg at null.
		/// </summary>
		public RV3_LimitGroupTable(){}
		public RV3_LimitGroupTable( int StageID, int GroupString, string GroupImg, int EnterCar1, int EnterCar2, int EnterCar3, int EnterCar4, int EnterCar5, int EnterCar6, int StartID )
		{
			this.StageID = StageID;
			this.GroupString = GroupString;
			this.GroupImg = GroupImg;
			this.EnterCar1 = EnterCar1;
			this.EnterCar2 = EnterCar2;
			this.EnterCar3 = EnterCar3;
			this.EnterCar4 = EnterCar4;
			this.EnterCar5 = EnterCar5;
			this.EnterCar6 = EnterCar6;
			this.StartID = StartID;
		}
		
		public int StageID { get; private set; }
		public int GroupString { get; private set; }
		public string GroupImg { get; private set; }
		/// <summary>
		/// Six numbered EnterCar slots, each an independent int column.
		/// </summary>
		public int EnterCar1 { get; private set; }
		public int EnterCar2 { get; private set; }
		public int EnterCar3 { get; private set; }
		public int EnterCar4 { get; private set; }
		public int EnterCar5 { get; private set; }
		public int EnterCar6 { get; private set; }
		public int StartID { get; private set; }


		#region Data Function

		protected override void OnSetData( SQLiteQuery _query )
		{
			StageID = _query.GetInteger( "StageID" );
			
			GroupString = _query.GetInteger( "GroupString" );
			
			GroupImg = _query.GetString( "GroupImg" );
			
			EnterCar1 = _query.GetInteger( "EnterCar1" );
			
			EnterCar2 = _query.GetInteger( "EnterCar2" );
			
			EnterCar3 = _query.GetInteger( "EnterCar3" );
			
			EnterCar4 = _query.GetInteger( "EnterCar4" );
			
			EnterCar5 = _query.GetInteger( "EnterCar5" );
			
			EnterCar6 = _query.GetInteger( "EnterCar6" );
			
			StartID = _query.GetInteger( "StartID" );
			

		}
		
		public static AData GetInstance()
		{
			return new RV3_LimitGroupTable();
		}

		public override Type GetKey1Type()
		{
			// The key here is StageID, not an ID property; it is an int, so this always returns
			// typeof(int).
			return StageID.GetType();
		
		}
	
		#endregion

	}
}
