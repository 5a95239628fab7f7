/*
 * Holds one row of RV3_ADTable data keyed by an integer ID: a string ID, image name, gem reward,
 * market type, a code string, a nation group and a quit image. A row is filled either through the
 * full constructor or by OnSetData reading named columns from an SQLite query. GetInstance
 * supplies the blank instance that the query path fills.
 */
namespace MyData.Data
{
	public class RV3_ADTable : ASingleKeyData
	{
		public RV3_ADTable()
		{
		}
		public RV3_ADTable( int ID, int StringID, string ImageName, int RewardGem, eMarketType MarketType, string Code, eNationGroup NationGroup, string QuitImage )
		{
			this.ID = ID;
			this.StringID = StringID;
			this.ImageName = ImageName;
			this.RewardGem = RewardGem;
			this.MarketType = MarketType;
			this.Code = Code;
			this.NationGroup = NationGroup;
			this.QuitImage = QuitImage;
		}

		public int				ID					{ get; private set ; }
		public int				StringID			{ get; private set ; }
		public string			ImageName			{ get; private set ; }
		public int				RewardGem			{ get; private set ; }
		public eMarketType		MarketType			{ get; private set ; }
		public string			Code				{ get; private set ; }
		public eNationGroup		NationGroup			{ get; private set ; }
		public string			QuitImage			{ get; private set ; }

		/// <summary>
		/// Reads each column by name. MarketType and NationGroup are stored as integers and cast to
		/// their enums without a range check, so an unlisted number becomes an unnamed enum value.
		/// </summary>
		override protected void OnSetData( SQLiteQuery _query )
		{
			ID = _query.GetInteger("ID");
			StringID = _query.GetInteger("StringID");
			ImageName = _query.GetString("ImageName");
			RewardGem = _query.GetInteger("RewardGem");
			MarketType = (eMarketType)_query.GetInteger("MarketType");
			Code = _query.GetString("Code");
			NationGroup = (eNationGroup)_query.GetInteger("NationGroup");
			QuitImage = _query.GetString("QuitImage");
		}
		/// <summary>
		/// Returns a blank row whose properties keep their defaults until OnSetData fills them.
		/// </summary>
		public static AData GetInstance()
		{
			return new RV3_ADTable();
		}
		/// <summary>
		/// The key type comes from the runtime type of ID, which is int.
		/// </summary>
		override public System.Type GetKey1Type()
		{
			return ID.GetType();
		}
	}
}
