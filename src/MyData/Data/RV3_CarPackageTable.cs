namespace MyData.Data
{
    public class RV3_CarPackageTable : ADoubleKeyData
    {
        public RV3_CarPackageTable()
        {
            
        }
        public RV3_CarPackageTable(
            int _PackageID,
            int _Num
            )
        {
            PackageID = _PackageID;
            Num = _Num;
        }
        public int PackageID { get; private set; }
        public int Num { get; private set; }
        protected override void OnSetData(SQLiteQuery _query)
        {
            PackageID = _query.GetInteger("PackageID");
            Num = _query.GetInteger("Num");
        }

        public static AData GetInstance()
        {
            return new RV3_CarPackageTable();
        }

        public override System.Type GetKey1Type()
        {
            return this.PackageID.GetType();
        }

        public override System.Type GetKey2Type()
        {
            return this.Num.GetType();
        }

    }
}
