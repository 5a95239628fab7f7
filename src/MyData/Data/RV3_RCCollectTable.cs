/*
 * Represents one collection row keyed by integer ID: a name value, a tab, a reward and fifteen
 * numbered CollectRC slots. An instance is either built with every value passed in, or starts
 * empty through GetInstance and is filled by OnSetData from a SQLite row. GetKey1Type reports ID's
 * type for the single-key base. Every value is an int, so no casts are involved.
 */
namespace MyData.Data
{
    public class RV3_RCCollectTable : ASingleKeyData
    {
        public RV3_RCCollectTable()
        {
            
        }
        public RV3_RCCollectTable(
            int _ID,
            int _CollectName,
            int _CollectTab,
            int _Reward,
            int _CollectRC1,
            int _CollectRC2,
            int _CollectRC3,
            int _CollectRC4,
            int _CollectRC5,
            int _CollectRC6,
            int _CollectRC7,
            int _CollectRC8,
            int _CollectRC9,
            int _CollectRC10,
            int _CollectRC11,
            int _CollectRC12,
            int _CollectRC13,
            int _CollectRC14,
            int _CollectRC15
            )
        {
            // Each parameter maps one to one onto a property, in declaration order.
            ID = _ID;
            CollectName = _CollectName;
            CollectTab = _CollectTab;
            Reward = _Reward;
            CollectRC1 = _CollectRC1;
            CollectRC2 = _CollectRC2;
            CollectRC3 = _CollectRC3;
            CollectRC4 = _CollectRC4;
            CollectRC5 = _CollectRC5;
            CollectRC6 = _CollectRC6;
            CollectRC7 = _CollectRC7;
            CollectRC8 = _CollectRC8;
            CollectRC9 = _CollectRC9;
            CollectRC10 = _CollectRC10;
            CollectRC11 = _CollectRC11;
            CollectRC12 = _CollectRC12;
            CollectRC13 = _CollectRC13;
            CollectRC14 = _CollectRC14;
            CollectRC15 = _CollectRC15;
        }
        public int ID { get; private set; }
        /// <summary>
        /// CollectName is an int, not text, so it holds a number rather than a display string.
        /// </summary>
        public int CollectName { get; private set; }
        public int CollectTab { get; private set; }
        public int Reward { get; private set; }
        /// <summary>
        /// The fifteen slots are separate properties, not an array, so code that walks them must
        /// name each one. Adding a sixteenth slot needs a new property, a constructor parameter, an
        /// assignment and a column read.
        /// </summary>
        public int CollectRC1 { get; private set; }
        public int CollectRC2 { get; private set; }
        public int CollectRC3 { get; private set; }
        public int CollectRC4 { get; private set; }
        public int CollectRC5 { get; private set; }
        public int CollectRC6 { get; private set; }
        public int CollectRC7 { get; private set; }
        public int CollectRC8 { get; private set; }
        public int CollectRC9 { get; private set; }
        public int CollectRC10 { get; private set; }
        public int CollectRC11 { get; private set; }
        public int CollectRC12 { get; private set; }
        public int CollectRC13 { get; private set; }
        public int CollectRC14 { get; private set; }
        public int CollectRC15 { get; private set; }
        /// <summary>
        /// Every value is read with GetInteger, including CollectName, in the same order as the
        /// constructor.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            CollectName = _query.GetInteger("CollectName");
            CollectTab = _query.GetInteger("CollectTab");
            Reward = _query.GetInteger("Reward");
            // CollectRC1 through CollectRC15 are read in numeric order, and each read is
            // independent of the others.
            CollectRC1 = _query.GetInteger("CollectRC1");
            CollectRC2 = _query.GetInteger("CollectRC2");
            CollectRC3 = _query.GetInteger("CollectRC3");
            CollectRC4 = _query.GetInteger("CollectRC4");
            CollectRC5 = _query.GetInteger("CollectRC5");
            CollectRC6 = _query.GetInteger("CollectRC6");
            CollectRC7 = _query.GetInteger("CollectRC7");
            CollectRC8 = _query.GetInteger("CollectRC8");
            CollectRC9 = _query.GetInteger("CollectRC9");
            CollectRC10 = _query.GetInteger("CollectRC10");
            CollectRC11 = _query.GetInteger("CollectRC11");
            CollectRC12 = _query.GetInteger("CollectRC12");
            CollectRC13 = _query.GetInteger("CollectRC13");
            CollectRC14 = _query.GetInteger("CollectRC14");
            CollectRC15 = _query.GetInteger("CollectRC15");
        }

        public static AData GetInstance()
        {
            return new RV3_RCCollectTable();
        }

        public override System.Type GetKey1Type()
        {
            // ID is an int, so this returns System.Int32. The value itself does not matter, so
            // this also works on an empty instance.
            return this.ID.GetType();
        }

    }
}
