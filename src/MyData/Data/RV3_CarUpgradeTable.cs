namespace MyData.Data
{
    public class RV3_CarUpgradeTable : ASingleKeyData
    {
        public RV3_CarUpgradeTable()
        {
            
        }
        public RV3_CarUpgradeTable(
            int _ID,
            int _UpgradeLV,
            int _NextLv,
            int _CarUpgradeValue,
            int _CarUpgradeCostValue
            )
        {
            ID = _ID;
            UpgradeLV = _UpgradeLV;
            NextLv = _NextLv;
            CarUpgradeValue = _CarUpgradeValue;
            CarUpgradeCostValue = _CarUpgradeCostValue;
        }
        public int ID { get; private set; }
        public int UpgradeLV { get; private set; }
        public int NextLv { get; private set; }
        public int CarUpgradeValue { get; private set; }
        public int CarUpgradeCostValue { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            UpgradeLV = _query.GetInteger("UpgradeLV");
            NextLv = _query.GetInteger("NextLv");
            CarUpgradeValue = _query.GetInteger("CarUpgradeValue");
            CarUpgradeCostValue = _query.GetInteger("CarUpgradeCostValue");
        }

        public static AData GetInstance()
        {
            return new RV3_CarUpgradeTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.ID.GetType();
        }

    }
}
