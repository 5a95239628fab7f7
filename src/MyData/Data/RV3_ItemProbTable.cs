/*
 * Holds one row of an item-probability table: an ID, a description, an ItemProbType code, a float
 * CurrentRankRate, ten per-item integer weights and a MaxWeight. Values arrive either through the
 * full constructor or through OnSetData, which reads each column by the same name as its property
 * from an SQLiteQuery. The private setters leave those two paths as the only ways to change a
 * value after construction. GetInstance hands out a blank record, and GetKey1Type reports the int
 * type of ID as this record's single key.
 */
using UnityEngine;
using MyData.Data;
using System;
namespace MyData.Data
{
public class RV3_ItemProbTable : ASingleKeyData
	{
		/// <summary>
		/// Leaves every int at 0, Desc at null and CurrentRankRate at 0f until OnSetData fills
		/// them.
		/// </summary>
		public RV3_ItemProbTable(){}
		public RV3_ItemProbTable( int ID, string Desc, int ItemProbType, float CurrentRankRate, int FireworkWeight, int WaterBombWeight, int StarWeight, int PowerRocketWeight, int ShockwaveWeight, int ElectropulseWeight, int IceBulletWeight, int ButterWeight, int ShieldWeight, int NitroFuelWeight, int MaxWeight )
		{
			this.ID = ID;
			this.Desc = Desc;
			this.ItemProbType = ItemProbType;
			this.CurrentRankRate = CurrentRankRate;
			this.FireworkWeight = FireworkWeight;
			this.WaterBombWeight = WaterBombWeight;
			this.StarWeight = StarWeight;
			this.PowerRocketWeight = PowerRocketWeight;
			this.ShockwaveWeight = ShockwaveWeight;
			this.ElectropulseWeight = ElectropulseWeight;
			this.IceBulletWeight = IceBulletWeight;
			this.ButterWeight = ButterWeight;
			this.ShieldWeight = ShieldWeight;
			this.NitroFuelWeight = NitroFuelWeight;
			this.MaxWeight = MaxWeight;
		}
		
		public int ID { get; private set; }
		public string Desc { get; private set; }
		public int ItemProbType { get; private set; }
		public float CurrentRankRate { get; private set; }
		public int FireworkWeight { get; private set; }
		public int WaterBombWeight { get; private set; }
		public int StarWeight { get; private set; }
		public int PowerRocketWeight { get; private set; }
		public int ShockwaveWeight { get; private set; }
		public int ElectropulseWeight { get; private set; }
		public int IceBulletWeight { get; private set; }
		public int ButterWeight { get; private set; }
		public int ShieldWeight { get; private set; }
		public int NitroFuelWeight { get; private set; }
		public int MaxWeight { get; private set; }


		#region Data Function

		/// <summary>
		/// Each assignment reads the column whose name matches the property, so renaming a column
		/// or property here without changing the other breaks that read.
		/// </summary>
		protected override void OnSetData( SQLiteQuery _query )
		{
			ID = _query.GetInteger( "ID" );
			
			Desc = _query.GetString( "Desc" );
			
			ItemProbType = _query.GetInteger( "ItemProbType" );
			
			// The column is read as a double and narrowed to float, so any digits beyond float
			// precision are lost.
			CurrentRankRate = (float)_query.GetDouble( "CurrentRankRate" );
			
			FireworkWeight = _query.GetInteger( "FireworkWeight" );
			
			WaterBombWeight = _query.GetInteger( "WaterBombWeight" );
			
			StarWeight = _query.GetInteger( "StarWeight" );
			
			PowerRocketWeight = _query.GetInteger( "PowerRocketWeight" );
			
			ShockwaveWeight = _query.GetInteger( "ShockwaveWeight" );
			
			ElectropulseWeight = _query.GetInteger( "ElectropulseWeight" );
			
			IceBulletWeight = _query.GetInteger( "IceBulletWeight" );
			
			ButterWeight = _query.GetInteger( "ButterWeight" );
			
			ShieldWeight = _query.GetInteger( "ShieldWeight" );
			
			NitroFuelWeight = _query.GetInteger( "NitroFuelWeight" );
			
			// MaxWeight is read from its own column like the other weights; nothing in this class
			// computes it from them.
			MaxWeight = _query.GetInteger( "MaxWeight" );
			

		}
		
		public static AData GetInstance()
		{
			// Returns an empty record typed as AData, with default field values until OnSetData
			// runs on it.
			return new RV3_ItemProbTable();
		}

		public override Type GetKey1Type()
		{
			// ID is declared int, so this always yields typeof(int) whatever ID holds, even on a
			// blank instance.
			return ID.GetType();
		
		}
	
		#endregion

	}
}
