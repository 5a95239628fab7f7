/*
 * Holds one row of an item table: an ID, a material type and delivery type, integer name and
 * description fields, an icon string, a grade, a CarConnect value, four pairs of get-condition
 * type and detail value, and a sell price. OnSetData reads every column under the property's own
 * name, converting the enum-typed columns from integers with direct casts. The full constructor
 * sets the same properties, and private setters bar changes from elsewhere. GetInstance returns a
 * blank record and GetKey1Type reports the int type of ID as the key.
 */
using UnityEngine;
using MyData.Data;
using System;
namespace MyData.Data
{
public class RV3_ItemTable : ASingleKeyData
	{
		/// <summary>
		/// Leaves all ints at 0, MaterialIcon at null and each enum at its zero value.
		/// </summary>
		public RV3_ItemTable(){}
		public RV3_ItemTable( int ID, eMaterialType MaterialType, eDeliveryType DeliveryType, int MaterialName, int MaterialDesc, string MaterialIcon, int MaterialGrade, int CarConnect, eGetConditionType GetCondition1, int DetailCondition1, eGetConditionType GetCondition2, int DetailCondition2, eGetConditionType GetCondition3, int DetailCondition3, eGetConditionType GetCondition4, int DetailCondition4, int SellPrice )
		{
			this.ID = ID;
			this.MaterialType = MaterialType;
			this.DeliveryType = DeliveryType;
			this.MaterialName = MaterialName;
			this.MaterialDesc = MaterialDesc;
			this.MaterialIcon = MaterialIcon;
			this.MaterialGrade = MaterialGrade;
			this.CarConnect = CarConnect;
			this.GetCondition1 = GetCondition1;
			this.DetailCondition1 = DetailCondition1;
			this.GetCondition2 = GetCondition2;
			this.DetailCondition2 = DetailCondition2;
			this.GetCondition3 = GetCondition3;
			this.DetailCondition3 = DetailCondition3;
			this.GetCondition4 = GetCondition4;
			this.DetailCondition4 = DetailCondition4;
			this.SellPrice = SellPrice;
		}
		
		public int ID { get; private set; }
		public eMaterialType MaterialType { get; private set; }
		public eDeliveryType DeliveryType { get; private set; }
		/// <summary>
		/// MaterialName and MaterialDesc are int properties, while MaterialIcon is the only string
		/// here.
		/// </summary>
		public int MaterialName { get; private set; }
		public int MaterialDesc { get; private set; }
		public string MaterialIcon { get; private set; }
		public int MaterialGrade { get; private set; }
		public int CarConnect { get; private set; }
		/// <summary>
		/// Conditions are numbered 1 to 4, each GetConditionn paired with DetailConditionn of the
		/// same number.
		/// </summary>
		public eGetConditionType GetCondition1 { get; private set; }
		public int DetailCondition1 { get; private set; }
		public eGetConditionType GetCondition2 { get; private set; }
		public int DetailCondition2 { get; private set; }
		public eGetConditionType GetCondition3 { get; private set; }
		public int DetailCondition3 { get; private set; }
		public eGetConditionType GetCondition4 { get; private set; }
		public int DetailCondition4 { get; private set; }
		public int SellPrice { get; private set; }


		#region Data Function

		protected override void OnSetData( SQLiteQuery _query )
		{
			ID = _query.GetInteger( "ID" );
			
			// A cast from int to an enum performs no check, so a column value that matches no
			// defined member is kept as that raw number instead of raising an error.
			MaterialType = (eMaterialType)_query.GetInteger( "MaterialType" );
			
			DeliveryType = (eDeliveryType)_query.GetInteger( "DeliveryType" );
			
			MaterialName = _query.GetInteger( "MaterialName" );
			
			MaterialDesc = _query.GetInteger( "MaterialDesc" );
			
			MaterialIcon = _query.GetString( "MaterialIcon" );
			
			MaterialGrade = _query.GetInteger( "MaterialGrade" );
			
			CarConnect = _query.GetInteger( "CarConnect" );
			
			// Same unchecked int-to-enum cast as above, applied to each of the four condition
			// columns.
			GetCondition1 = (eGetConditionType)_query.GetInteger( "GetCondition1" );
			
			DetailCondition1 = _query.GetInteger( "DetailCondition1" );
			
			GetCondition2 = (eGetConditionType)_query.GetInteger( "GetCondition2" );
			
			DetailCondition2 = _query.GetInteger( "DetailCondition2" );
			
			GetCondition3 = (eGetConditionType)_query.GetInteger( "GetCondition3" );
			
			DetailCondition3 = _query.GetInteger( "DetailCondition3" );
			
			GetCondition4 = (eGetConditionType)_query.GetInteger( "GetCondition4" );
			
			DetailCondition4 = _query.GetInteger( "DetailCondition4" );
			
			SellPrice = _query.GetInteger( "SellPrice" );
			

		}
		
		public static AData GetInstance()
		{
			// Returns an empty record typed as AData for OnSetData to fill.
			return new RV3_ItemTable();
		}

		public override Type GetKey1Type()
		{
			// ID is an int, so this always returns typeof(int).
			return ID.GetType();
		
		}
	
		#endregion

	}
}
