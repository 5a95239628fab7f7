/*
 * Holds one row of an item-set table: an ID, the integer amounts Gem, Coin, Battery, Ticket and
 * Token, ten numbered ItemID/ItemCount pairs, and three integer fields String1 to String3. The
 * record is filled either positionally by the full constructor or by OnSetData, which reads every
 * column with GetInteger under the property's own name. Private setters mean no other code can
 * change a value once it is set. GetInstance returns a blank record, and GetKey1Type names the int
 * type of ID as the single key.
 */
using UnityEngine;
using MyData.Data;
using System;
namespace MyData.Data
{
public class RV3_ItemSET : ASingleKeyData
	{
		/// <summary>
		/// All twenty-nine int properties stay 0 until OnSetData or the other constructor sets
		/// them.
		/// </summary>
		public RV3_ItemSET(){}
		/// <summary>
		/// All twenty-nine parameters are int, so passing two of them in the wrong order still
		/// compiles and silently stores values in the wrong properties.
		/// </summary>
		public RV3_ItemSET( int ID, int Gem, int Coin, int Battery, int Ticket, int Token, int ItemID1, int ItemCount1, int ItemID2, int ItemCount2, int ItemID3, int ItemCount3, int ItemID4, int ItemCount4, int ItemID5, int ItemCount5, int ItemID6, int ItemCount6, int ItemID7, int ItemCount7, int ItemID8, int ItemCount8, int ItemID9, int ItemCount9, int ItemID10, int ItemCount10, int String1, int String2, int String3 )
		{
			this.ID = ID;
			this.Gem = Gem;
			this.Coin = Coin;
			this.Battery = Battery;
			this.Ticket = Ticket;
			this.Token = Token;
			this.ItemID1 = ItemID1;
			this.ItemCount1 = ItemCount1;
			this.ItemID2 = ItemID2;
			this.ItemCount2 = ItemCount2;
			this.ItemID3 = ItemID3;
			this.ItemCount3 = ItemCount3;
			this.ItemID4 = ItemID4;
			this.ItemCount4 = ItemCount4;
			this.ItemID5 = ItemID5;
			this.ItemCount5 = ItemCount5;
			this.ItemID6 = ItemID6;
			this.ItemCount6 = ItemCount6;
			this.ItemID7 = ItemID7;
			this.ItemCount7 = ItemCount7;
			this.ItemID8 = ItemID8;
			this.ItemCount8 = ItemCount8;
			this.ItemID9 = ItemID9;
			this.ItemCount9 = ItemCount9;
			this.ItemID10 = ItemID10;
			this.ItemCount10 = ItemCount10;
			this.String1 = String1;
			this.String2 = String2;
			this.String3 = String3;
		}
		
		public int ID { get; private set; }
		public int Gem { get; private set; }
		public int Coin { get; private set; }
		public int Battery { get; private set; }
		public int Ticket { get; private set; }
		public int Token { get; private set; }
		/// <summary>
		/// Slots run from 1 to 10, and ItemIDn belongs with ItemCountn of the same number; the two
		/// are stored separately, so nothing here keeps them consistent with each other.
		/// </summary>
		public int ItemID1 { get; private set; }
		public int ItemCount1 { get; private set; }
		public int ItemID2 { get; private set; }
		public int ItemCount2 { get; private set; }
		public int ItemID3 { get; private set; }
		public int ItemCount3 { get; private set; }
		public int ItemID4 { get; private set; }
		public int ItemCount4 { get; private set; }
		public int ItemID5 { get; private set; }
		public int ItemCount5 { get; private set; }
		public int ItemID6 { get; private set; }
		public int ItemCount6 { get; private set; }
		public int ItemID7 { get; private set; }
		public int ItemCount7 { get; private set; }
		public int ItemID8 { get; private set; }
		public int ItemCount8 { get; private set; }
		public int ItemID9 { get; private set; }
		public int ItemCount9 { get; private set; }
		public int ItemID10 { get; private set; }
		public int ItemCount10 { get; private set; }
		/// <summary>
		/// String1 to String3 are int properties despite their names and are read with GetInteger
		/// below.
		/// </summary>
		public int String1 { get; private set; }
		public int String2 { get; private set; }
		public int String3 { get; private set; }


		#region Data Function

		/// <summary>
		/// Every column is read as an integer; a column whose name differs from its property would
		/// not be picked up by these reads.
		/// </summary>
		protected override void OnSetData( SQLiteQuery _query )
		{
			ID = _query.GetInteger( "ID" );
			
			Gem = _query.GetInteger( "Gem" );
			
			Coin = _query.GetInteger( "Coin" );
			
			Battery = _query.GetInteger( "Battery" );
			
			Ticket = _query.GetInteger( "Ticket" );
			
			Token = _query.GetInteger( "Token" );
			
			// Each slot is read as its ID followed by its count, in the same order as the property
			// pairs.
			ItemID1 = _query.GetInteger( "ItemID1" );
			
			ItemCount1 = _query.GetInteger( "ItemCount1" );
			
			ItemID2 = _query.GetInteger( "ItemID2" );
			
			ItemCount2 = _query.GetInteger( "ItemCount2" );
			
			ItemID3 = _query.GetInteger( "ItemID3" );
			
			ItemCount3 = _query.GetInteger( "ItemCount3" );
			
			ItemID4 = _query.GetInteger( "ItemID4" );
			
			ItemCount4 = _query.GetInteger( "ItemCount4" );
			
			ItemID5 = _query.GetInteger( "ItemID5" );
			
			ItemCount5 = _query.GetInteger( "ItemCount5" );
			
			ItemID6 = _query.GetInteger( "ItemID6" );
			
			ItemCount6 = _query.GetInteger( "ItemCount6" );
			
			ItemID7 = _query.GetInteger( "ItemID7" );
			
			ItemCount7 = _query.GetInteger( "ItemCount7" );
			
			ItemID8 = _query.GetInteger( "ItemID8" );
			
			ItemCount8 = _query.GetInteger( "ItemCount8" );
			
			ItemID9 = _query.GetInteger( "ItemID9" );
			
			ItemCount9 = _query.GetInteger( "ItemCount9" );
			
			ItemID10 = _query.GetInteger( "ItemID10" );
			
			ItemCount10 = _query.GetInteger( "ItemCount10" );
			
			// These three are read as integers, matching their int properties rather than text.
			String1 = _query.GetInteger( "String1" );
			
			String2 = _query.GetInteger( "String2" );
			
			String3 = _query.GetInteger( "String3" );
			

		}
		
		public static AData GetInstance()
		{
			// Returns an empty record typed as AData, every value 0 until OnSetData runs.
			return new RV3_ItemSET();
		}

		public override Type GetKey1Type()
		{
			// ID is declared int, so this always returns typeof(int) regardless of the ID value.
			return ID.GetType();
		
		}
	
		#endregion

	}
}
