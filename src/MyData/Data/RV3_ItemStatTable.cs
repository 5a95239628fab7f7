/*
 * Holds one row of an item-stat table keyed by two values, ID and ItemLevel, together with a
 * description and nine float stat values. Unlike the single-key records it derives from
 * ADoubleKeyData, and so supplies both GetKey1Type and GetKey2Type. OnSetData reads ID and
 * ItemLevel as integers, Desc as a string and each stat as a double narrowed to float; the full
 * constructor sets the same properties directly. GetInstance returns a blank record.
 */
using UnityEngine;
using MyData.Data;
using System;
namespace MyData.Data
{
public class RV3_ItemStatTable : ADoubleKeyData
	{
		/// <summary>
		/// Leaves ID and ItemLevel at 0, Desc at null and every stat value at 0f.
		/// </summary>
		public RV3_ItemStatTable(){}
		public RV3_ItemStatTable( int ID, int ItemLevel, string Desc, float ItemStatValue1, float ItemStatValue2, float ItemStatValue3, float ItemStatValue4, float ItemStatValue5, float ItemStatValue6, float ItemStatValue7, float ItemStatValue8, float ItemStatValue9 )
		{
			this.ID = ID;
			this.ItemLevel = ItemLevel;
			this.Desc = Desc;
			this.ItemStatValue1 = ItemStatValue1;
			this.ItemStatValue2 = ItemStatValue2;
			this.ItemStatValue3 = ItemStatValue3;
			this.ItemStatValue4 = ItemStatValue4;
			this.ItemStatValue5 = ItemStatValue5;
			this.ItemStatValue6 = ItemStatValue6;
			this.ItemStatValue7 = ItemStatValue7;
			this.ItemStatValue8 = ItemStatValue8;
			this.ItemStatValue9 = ItemStatValue9;
		}
		
		public int ID { get; private set; }
		/// <summary>
		/// ItemLevel is the second key, so the same ID can appear in several rows, one per
		/// ItemLevel.
		/// </summary>
		public int ItemLevel { get; private set; }
		public string Desc { get; private set; }
		public float ItemStatValue1 { get; private set; }
		public float ItemStatValue2 { get; private set; }
		public float ItemStatValue3 { get; private set; }
		public float ItemStatValue4 { get; private set; }
		public float ItemStatValue5 { get; private set; }
		public float ItemStatValue6 { get; private set; }
		public float ItemStatValue7 { get; private set; }
		public float ItemStatValue8 { get; private set; }
		public float ItemStatValue9 { get; private set; }


		#region Data Function

		protected override void OnSetData( SQLiteQuery _query )
		{
			ID = _query.GetInteger( "ID" );
			
			ItemLevel = _query.GetInteger( "ItemLevel" );
			
			Desc = _query.GetString( "Desc" );
			
			// Each stat is fetched as a double and cast to float, losing any precision a float
			// cannot hold.
			ItemStatValue1 = (float)_query.GetDouble( "ItemStatValue1" );
			
			ItemStatValue2 = (float)_query.GetDouble( "ItemStatValue2" );
			
			ItemStatValue3 = (float)_query.GetDouble( "ItemStatValue3" );
			
			ItemStatValue4 = (float)_query.GetDouble( "ItemStatValue4" );
			
			ItemStatValue5 = (float)_query.GetDouble( "ItemStatValue5" );
			
			ItemStatValue6 = (float)_query.GetDouble( "ItemStatValue6" );
			
			ItemStatValue7 = (float)_query.GetDouble( "ItemStatValue7" );
			
			ItemStatValue8 = (float)_query.GetDouble( "ItemStatValue8" );
			
			ItemStatValue9 = (float)_query.GetDouble( "ItemStatValue9" );
			

		}
		
		public static AData GetInstance()
		{
			// Returns an empty record typed as AData for OnSetData to fill.
			return new RV3_ItemStatTable();
		}

		public override Type GetKey1Type()
		{
			// First key is ID; being an int, this always returns typeof(int).
			return ID.GetType();
		
		}
		
		public override Type GetKey2Type()
		{
			// Second key is ItemLevel, also an int, so this likewise returns typeof(int)
			// regardless of its value.
			return ItemLevel.GetType();
		
		}
	
		#endregion

	}
}
